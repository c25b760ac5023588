using UnityEngine;

public static class ScreenMsg
{
    /// <summary>
    /// The screen's width over the 640 by 1136 design width at the same height.
    /// </summary>
    public static float WidthScale
    {
        get { return Screen.width / (Screen.height / 1136f * 640f); }
    }
}
