// Stand-in for the iTween animation library: MoveTo moves the object's world position and
// ScaleTo/ScaleFrom its local scale over the given time on the frame loop, eased and looped as
// asked. A new tween of the same kind on an object replaces the old one.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad }
    public enum LoopType { none, loop, pingPong }

    Vector3 m_From, m_To;
    float m_Time = 1f, m_Elapsed;
    bool m_Scale, m_Backward;
    /// <summary>
    /// When no easetype is given this stub eases with easeOutQuad, while the real iTween defaults
    /// to easeOutExpo.
    /// </summary>
    EaseType m_Ease = EaseType.easeOutQuad;
    LoopType m_Loop = LoopType.none;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false, false); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true, false); }
    public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, true, true); }

    static void Launch(GameObject target, Hashtable args, bool scale, bool from)
    {
        foreach (iTween old in target.GetComponents<iTween>())
            if (old.m_Scale == scale) { old.enabled = false; Destroy(old); }
        iTween t = target.AddComponent<iTween>();
        t.m_Scale = scale;
        Vector3 now = scale ? target.transform.localScale : target.transform.position;
        Vector3 value = (Vector3)args[scale ? "scale" : "position"];
        t.m_From = from ? value : now;
        t.m_To = from ? now : value;
        // Apart from the target value, only time, easetype and looptype are read. The real iTween
        // also takes keys such as delay, speed and oncomplete, which this stub ignores.
        if (args.ContainsKey("time")) t.m_Time = System.Convert.ToSingle(args["time"]);
        if (args.ContainsKey("easetype")) t.m_Ease = (EaseType)args["easetype"];
        if (args.ContainsKey("looptype")) t.m_Loop = (LoopType)args["looptype"];
        t.Apply(0f);
    }

    void Apply(float ratio)
    {
        float p = m_Backward ? 1f - ratio : ratio;
        switch (m_Ease)
        {
            case EaseType.easeInQuad: p = p * p; break;
            case EaseType.easeOutQuad: p = p * (2f - p); break;
            case EaseType.easeInOutQuad: p = p < 0.5f ? 2f * p * p : 1f - 2f * (1f - p) * (1f - p); break;
        }
        Vector3 v = m_From + (m_To - m_From) * p;
        if (m_Scale) transform.localScale = v; else transform.position = v;
    }

    void Update()
    {
        m_Elapsed += Time.deltaTime;
        float ratio = m_Time > 0f ? Mathf.Min(1f, m_Elapsed / m_Time) : 1f;
        Apply(ratio);
        if (ratio < 1f) return;
        m_Elapsed = 0f;
        if (m_Loop == LoopType.none) Destroy(this);
        else if (m_Loop == LoopType.pingPong) m_Backward = !m_Backward;
    }
}
