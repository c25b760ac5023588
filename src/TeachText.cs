/*
 * Shows a caption by setting its rich text and then activating its object, and hides it by
 * deactivating the object; callers reach the last-awoken instance through Ins.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tutorial's caption.
/// </summary>
public class TeachText : MonoBehaviour
{
    public static TeachText Ins = null;

    [SerializeField]
    private Text m_Text;

    void Awake()
    {
        Ins = this;
    }

    public void Show(string richText)
    {
        m_Text.text = richText;
        m_Text.gameObject.SetActive(true);
    }

    public void Hide()
    {
        m_Text.gameObject.SetActive(false);
    }
}
