/*
 * Creates one hidden component that lasts across scene loads and acts as a relay. Each private
 * callback method hands its string to the matching static Action on Replayer. Replayer.Init calls
 * Instance so this object exists before any callback can run.
 */
using UnityEngine;

public class ReplayGameObject : MonoBehaviour
{
    private static ReplayGameObject instance = null;

    /// <summary>
    /// The first call builds a GameObject named "Replay", hides it from the hierarchy and from
    /// saving, keeps it across loads, and caches the added component. Later calls return the cached
    /// component. Unity's overloaded null check treats a destroyed object as null, so this would
    /// build a new one.
    /// </summary>
    public static ReplayGameObject Instance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("Replay");
            go.hideFlags = HideFlags.HideAndDontSave;
            Object.DontDestroyOnLoad(go);
            instance = go.AddComponent<ReplayGameObject>();
        }
        return instance;
    }

    #region Callback

	/// <summary>
	/// The null check means that when no handler is assigned, the message is dropped and no
	/// NullReferenceException is thrown. The other callbacks below follow the same rule.
	/// </summary>
	void StartSuccessCallback(string msg){
        if (Replayer.startSuccessCallback != null)
        {
            Replayer.startSuccessCallback(msg);
        }
	}

    void StartFailedCallback(string msg)
    {
        if (Replayer.startFailedCallback != null)
        {
            Replayer.startFailedCallback(msg);
        }
    }

    void StopSuccessCallback(string msg)
    {
        if (Replayer.stopSuccessCallback != null)
        {
            Replayer.stopSuccessCallback(msg);
        }
    }

    void StopFailedCallback(string msg)
    {
        if (Replayer.stopFailedCallback != null)
        {
            Replayer.stopFailedCallback(msg);
        }
    }

    void StopUnexpectedCallback(string msg)
    {
        if (Replayer.stopUnexpectedCallback != null)
        {
            Replayer.stopUnexpectedCallback(msg);
        }
    }

    void ShowPreviewCallback(string msg)
    {
        if (Replayer.showPreviewCallback != null)
        {
            Replayer.showPreviewCallback(msg);
        }
    }

    void ClosePreviewCallback(string msg)
    {
        if (Replayer.closePreviewCallback != null)
        {
            Replayer.closePreviewCallback(msg);
        }
    }

    #endregion
}
