/*
 * Grows and shrinks a game-over panel image on the vertical axis and plays its particle burst.
 * Show activates the image and restarts m_CurntRatio from 0 toward 1, and NormalHide sets the
 * target back to 0. Update eases the ratio toward the target and maps it to a height between 20
 * and 362. RebornBoom hides the image at once and plays the particles without touching the ratio.
 */
using UnityEngine;
using NortaLix;

public class GameOverPanelBotton : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance; GameProcess reaches the
    /// panel only through it.
    /// </summary>
    public static GameOverPanelBotton Ins = null;
    private void Awake()
    {
        Ins = this;
    }

	// ratio
	private float m_CurntRatio;
	private float m_TargetRatio;

    [SerializeField]
    private ParticleSystem m_Particle;
    [SerializeField]
    private RectTransform m_ImageRectTrans;

	private Transform _m_Transform;
	private Transform m_Transform {
        get{return _m_Transform ?? (_m_Transform=transform);}
    }
	private BoxCollider _m_BoxCollider;
	private BoxCollider m_BoxCollider { 
		get{ return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>());
		}}
	private Rigidbody _m_Rigidbody;
	private Rigidbody m_Rigidbody { 
		get{ return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>());
		}}
	private MeshRenderer _m_MeshRenderer;
	private MeshRenderer m_MeshRenderer {
		get{ return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>());
		}}

    [ContextMenu("ShowTest")]
    public void Show()
    {
        m_ImageRectTrans.gameObject.SetActive(true);
        m_CurntRatio = 0;
        m_TargetRatio = 1;
    }

    [ContextMenu("NormalHideTest")]
    public void NormalHide()
    {
        m_TargetRatio = 0;
    }

    [ContextMenu("RebornBoomTest")]
    public void RebornBoom()
    {
        m_ImageRectTrans.gameObject.SetActive(false);
        m_Particle.Play();
    }

    public void PlayParticle()
    {
        m_Particle.Play();
    }

    void Update()
    {
        // The ratio maps linearly onto the image height, for example ratio 0.5 gives 20 + 0.5 *
        // 342 = 191.
        if(m_CurntRatio != m_TargetRatio)
        {
            // calculate dir
            float dir = (m_TargetRatio-m_CurntRatio) * 15 * Time.deltaTime;
            // The step is 15 * deltaTime of the remaining gap, raised to at least 0.005 so the
            // ease does not crawl near the end; for example, a gap of 1 at 1/60 s gives a step of
            // 0.25.
            dir = Mathf.Max(dir.Length(), 0.005f) * dir.Normal();

            // lerate
            if(dir.Length() >= (m_TargetRatio-m_CurntRatio).Length())
            {
                // Snaps onto the target when the step would reach or pass it, so the ratio ends
                // exactly on 0 or 1 and the outer check stops running.
                m_CurntRatio = m_TargetRatio;
            }
            else
            {
                m_CurntRatio += dir;
            }

            // 缩小到看不到的时候隐藏这个东西
            if (m_CurntRatio <= 0.01f)
            {
                // Once the image has shrunk this far it is deactivated, and only Show turns it
                // back on.
                m_ImageRectTrans.gameObject.SetActive(false);
            }

            // change
            m_ImageRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Mathf.Lerp(20f, 362f, m_CurntRatio));
        }
    }
}
