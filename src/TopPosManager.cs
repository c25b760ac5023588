/*
 * Moves this object between m_Top and m_Bottom by a fraction, m_CurntPos, that eases toward
 * m_TargetPos each frame. KnockBack pulls the target toward the top. After StartDown, the target
 * also drifts toward the bottom at a speed that rises with game time. Over stops both from
 * changing the target. Fireworks play while the position is moving toward the top.
 */
using UnityEngine;
using NortaLix;
using UnityEngine.UI;

/// <summary>
/// TopPosManager
/// Desciption:
///     Controls The Boundary of the Box
/// </summary>
public class TopPosManager : MonoBehaviour
{
    public static TopPosManager Ins = null;

    private float s_LastPos = 0f;
    private bool s_LastFireworkWork = false;
    private bool s_IsOver = false;
    [SerializeField]
    private Transform m_Top;
    [SerializeField]
    private Transform m_Bottom;
    [SerializeField]
    private ParticleSystem[] m_FireworkArray;
    private bool s_IsStartDown = false;

    /// <summary>
    /// Fraction from m_Top (0) to m_Bottom (1). Reset and Reborn return the target to 0.1 but leave
    /// m_CurntPos as it is, so the object eases back instead of jumping.
    /// </summary>
    private float m_TargetPos = 0.1f;
    private float m_CurntPos = 0.0f;
    private float m_DownSpeed = 0.2f;
    [SerializeField]
    private float m_OrigionFrom = 0.4f;
    [SerializeField]
    private float m_OrigionTo = 0.8f;
    [SerializeField]
    private float m_OrigionGrowTime = 30f;

    private void Awake()
    {
        Ins = this;
    }
    public void StartDown()
    {
        s_IsStartDown = true;
    }
    public void Over()
    {
        s_IsOver = true;
    }
    public void Reset()
    {
        s_IsOver = false;
        s_IsStartDown = false;
        m_TargetPos = 0.1f;
        m_DownSpeed = 0.2f;
    }
    /// <summary>
    /// Unlike Reset, Reborn keeps the current m_DownSpeed.
    /// </summary>
    public void Reborn()
    {
        s_IsOver = false;
        s_IsStartDown = false;
        m_TargetPos = 0.1f;
    }
    private Transform _m_Transform;
    private Transform m_Transform
    {
        get { return _m_Transform ?? (_m_Transform = transform); }
    }

    private BoxCollider _m_BoxCollider;
    private BoxCollider m_BoxCollider
    {
        get { return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); }
    }

    private Rigidbody _m_Rigidbody;
    private Rigidbody m_Rigidbody
    {
        get { return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); }
    }

    private MeshRenderer _m_MeshRenderer;
    private MeshRenderer m_MeshRenderer
    {
        get { return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); }
    }

    private void Update()
    {
        // Speed is 18.6 times the gap, clamped to 0.01 to 0.8 per second and capped at the gap. A
        // gap of 0.1 gives 1.86, which is clamped to 0.8, or about 0.013 per frame at 60 fps.
        float step = (m_TargetPos - m_CurntPos) * 18.6f;
        step = Mathf.Clamp(VectorTool.Length(step), 0.01f, 0.8f) * VectorTool.Normal(step);
        step *= Time.deltaTime;
        if (VectorTool.Length(step) > VectorTool.Length(m_TargetPos - m_CurntPos))
        {
            step = VectorTool.Length(m_TargetPos - m_CurntPos) * VectorTool.Normal(step);
        }
        m_CurntPos += step;

        m_Transform.position = Vector3.Lerp(m_Top.position, m_Bottom.position, m_CurntPos);

        // Fireworks start on the first frame the position decreases and stop on the first frame it
        // does not, so Play and Stop each run once per change.
        if (m_CurntPos < s_LastPos && !s_LastFireworkWork)
        {
            foreach (var firework in m_FireworkArray)
            {
                firework.Play();
            }
            s_LastFireworkWork = true;
        }
        else if (m_CurntPos >= s_LastPos && s_LastFireworkWork)
        {
            foreach (var firework in m_FireworkArray)
            {
                firework.Stop();
            }
            s_LastFireworkWork = false;
        }
        s_LastPos = m_CurntPos;

        // Runs after the move, so a new target takes effect on the next frame.
        SelfDownUpdate();
    }

    public void KnockBack(float value)
    {
        if (s_IsOver)
            return;
        m_TargetPos -= value;
        m_TargetPos = Mathf.Clamp01(m_TargetPos);
    }

    private void SelfDownUpdate()
    {
        if (s_IsOver)
            return;
        if (!s_IsStartDown)
            return;
        m_TargetPos += m_DownSpeed * Time.deltaTime;
        m_TargetPos = Mathf.Clamp01(m_TargetPos);

        // The desired fraction grows from m_OrigionFrom to m_OrigionTo over m_OrigionGrowTime
        // seconds and then stays there. The gap to it, clamped to ±1, maps to a speed of 0.4 * gap
        // + 0.2. With the defaults, GameTime 15 and m_CurntPos 0.3, the gap is 0.3 and the speed
        // is 0.32.
        m_DownSpeed = Mathf.Clamp(Mathf.Lerp(m_OrigionFrom, m_OrigionTo, GameProcess.Ins.GameTime / m_OrigionGrowTime) - m_CurntPos, -1f, 1f) / 0.5f * 0.2f + 0.2f;
    }
}
