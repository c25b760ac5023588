/*
 * Fades a game-over image between two inspector colors: Show and Hide only set the target ratio,
 * and Update moves s_AlphaRatio toward it. Each step recolors the image with Color.Lerp, which
 * gives m_ColorArray[0] at ratio 0 and m_ColorArray[1] at ratio 1, and the image is disabled once
 * the ratio is exactly 0.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class GameOverBGManager : MyBehavier {
    private float s_AlphaRatio;
    private float s_AlphaRatioTarget;

    /// <summary>
    /// Must hold at least two entries, because Update reads indexes 0 and 1.
    /// </summary>
    [SerializeField]
    private Color[] m_ColorArray;

    public void Show()
    {
        s_AlphaRatioTarget = 1;
    }

    public void Hide()
    {
        s_AlphaRatioTarget = 0;
    }

    void Update()
    {
        if (s_AlphaRatio != s_AlphaRatioTarget) {
            // get dir;
            float distance = s_AlphaRatioTarget - s_AlphaRatio;
            distance = Mathf.Min(distance.Length(), 5f * Time.deltaTime) * distance.Normal();
            s_AlphaRatio += distance;

            m_Image.color = Color.Lerp(m_ColorArray[0], m_ColorArray[1], s_AlphaRatio);
        }

        // image enalbe / disable
        if (m_Image.enabled && s_AlphaRatio == 0) {
            m_Image.enabled = false;
        } else if (!m_Image.enabled && s_AlphaRatio > 0) {
            m_Image.enabled = true;
        }
    }
}
