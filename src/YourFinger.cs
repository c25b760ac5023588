using UnityEngine;

/// <summary>
/// The finger hint: a tapping finger or a sliding one over the lane the player should use next.
/// </summary>
public class YourFinger : MonoBehaviour
{
    public static YourFinger Ins = null;

    /// <summary>
    /// One finger per lane, 0 to 3.
    /// </summary>
    [SerializeField]
    private GameObject[] m_TouchFingers;
    [SerializeField]
    private GameObject[] m_SlideFingers;

    private int s_CurntMode = 1;
    private int s_CurntKeyTouch = -1;
    private bool s_IsShow;

    void Awake()
    {
        Ins = this;
    }

    public void HideAll()
    {
        foreach (GameObject finger in m_TouchFingers) finger.SetActive(false);
        foreach (GameObject finger in m_SlideFingers) finger.SetActive(false);
        s_IsShow = false;
    }

    /// <summary>
    /// Shows the finger of the current mode over the current key: the sliding one in mode 2.
    /// </summary>
    public void Show()
    {
        HideAll();
        if (s_CurntKeyTouch < 0) return;
        (s_CurntMode == 2 ? m_SlideFingers : m_TouchFingers)[s_CurntKeyTouch].SetActive(true);
        s_IsShow = true;
    }

    public void SetMode(int mode)
    {
        s_CurntMode = mode;
    }

    /// <summary>
    /// A finger that is showing moves to the new lane.
    /// </summary>
    public void SetTouchKey(int lane)
    {
        s_CurntKeyTouch = lane;
        if (s_IsShow) Show();
    }

    /// <summary>
    /// The Game scene's start hint: lanes 0 to 3 tap, 4 to 7 slide in lane index - 4.
    /// </summary>
    public void GameSceneShow(int index)
    {
        HideAll();
        (index < 4 ? m_TouchFingers : m_SlideFingers)[index % 4].SetActive(true);
        s_IsShow = true;
    }

    public void GameSceneHide()
    {
        HideAll();
    }
}
