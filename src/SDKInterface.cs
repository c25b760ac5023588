using System.IO;
using System.Collections;
using UnityEngine;

public class SDKInterface {

	public const string STATISTIC_SCREENSHOT = "statistic.png";

	/// <summary>
	/// Polls every 0.05 seconds until the screenshot file appears; an older one is removed first.
	/// If the file is never written, the coroutine never ends.
	/// </summary>
	public static IEnumerator ShareScreenShotToWeibo(int platform)
	{
        File.Delete(GetDefaultFilePath() + STATISTIC_SCREENSHOT);
        Application.CaptureScreenshot(STATISTIC_SCREENSHOT);
        while (!IsFileExist(STATISTIC_SCREENSHOT))
        {
            yield return new WaitForSeconds(0.05f);
        }

        Debug.Log("screen shoot over");
    }

	public static string GetDefaultFilePath ()
	{
		// The trailing slash lets callers append a bare file name.
		return Application.persistentDataPath + "/";
	}

	public static bool IsFileExist(string name)
	{
		return IsFileExistByPath(GetDefaultFilePath() + name);
	}

	public static bool IsFileExistByPath(string path)
	{
		FileInfo file = new FileInfo (path);
        // FileInfo does not return null here. Exists is the check that decides the result.
        if (file == null || !file.Exists)
        {
            return false;
        }

		return true;
	}
}
