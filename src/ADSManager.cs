/*
 * Lazily created singleton meant to front video ads. ShowVideoAD calls Show on the first slot of a
 * one-element IADS array. IsAnyVideoReady always returns false. Init and both TGSDK methods have
 * empty bodies.
 */
using UnityEngine;
using NortaLix;


public class ADSManager
{
    private static ADSManager _Ins;
    private IADS[] m_ADSArray = new IADS[1];
    private int[] m_RotationArray = new int[] { 0, 1, 2 };

    private int m_CurntPoint = 0;

    private ADSManager() {
    }

    public static string ADCallBackFlag = string.Empty;

    public static ADSManager Ins {
        get {
            return _Ins ?? (_Ins = new ADSManager());
        }
    }

    public void Init() {
    }

    public bool IsAnyVideoReady
    {
        get
        {
            return false;
        }
    }

    public void ShowVideoAD()
    {
        m_ADSArray[0].Show();
    }

    public VoidDelegate OnVideoShowEnd;

    /// <summary>
    /// Raises OnVideoShowEnd only when at least one handler is attached.
    /// </summary>
    private void VideoShowEnd() {
        if (OnVideoShowEnd != null) {
            OnVideoShowEnd();
        }
    }

    #region TGSDK Ad
    public void TGSDKShowAdScene()
    {
    }

    public void TGSDKReportAdRejected()
    {
    }

    #endregion
}
