/*
 * Holds the public static string handlers that ReplayGameObject forwards to, along with the
 * recording API entry points. Callers assign the handlers and call Init once, which creates the
 * relay object before any message can arrive.
 */
using System;

public class Replayer
{
    #region 回调

    public static Action<string> startSuccessCallback = null;

    public static Action<string> startFailedCallback = null;

    public static Action<string> stopSuccessCallback = null;

    public static Action<string> stopFailedCallback = null;

    public static Action<string> stopUnexpectedCallback = null;

    public static Action<string> showPreviewCallback = null;

    public static Action<string> closePreviewCallback = null;

    #endregion

    #region 所有的录屏Api

    //所有的Api都没有做平台的判定，请直接调用功能中已经做过判定的Api

    //1、初始化
    //  功能一：注册监听

    private static bool init = false;

    /// <summary>
    /// Repeat calls return early because of the init flag. The flag is set only after Instance()
    /// has returned, so it is true only once the relay object exists.
    /// </summary>
    public static void Init()
    {
        if (init)
        {
            return;
        }
        ReplayGameObject.Instance();
        init = true;
    }

    //2、录屏相关
    //  1）单“录制”

    //丢弃录制
    public static void DiscardRecord()
    {
    }

    //开始录制
    public static void StartRecord()
    {
    }

    //结束并预览录制
    public static void StopAndPreviewRecord()
    {
    }

    //结束并丢弃录制
    public static void StopAndDiscardRecord()
    {
    }

    #region 关于LX

	/// <summary>
	/// 是否支持LX。
	/// </summary>
	/// <returns><c>true</c>, 支持LX。 <c>false</c>不支持</returns>
	public static bool IsSupport(){
		return false;
	}

	/// <summary>
	/// 是否正在录制。
	/// </summary>
	/// <returns><c>true</c>, 正在录制. <c>false</c>不在录制</returns>
	public static bool IsRecording()
	{
		return false;
	}

	#endregion

    #endregion
}
