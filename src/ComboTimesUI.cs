/*
 * Shows the combo number where each combo happens. It subscribes to ComboData.ComboGet, moves
 * itself to the combo's position, sets the number and a colour tier on ComboText and triggers the
 * ScaleShow animation. Each frame it passes ComboData's remaining-time ratio to the mask, or hides
 * the text once that ratio is no longer positive.
 */
using UnityEngine;
using NortaLix;

public class ComboTimesUI : MonoBehaviour {
    [SerializeField]
    private ComboText m_ComboText;
    [SerializeField]
    private GameObject m_PowerUpPrefab;
    [SerializeField]
    private Transform m_CanvasTrans;
    [SerializeField]
    private Animator m_Animator;

    private readonly int[] colorLimit = new int[] { 10, 40, 100, 200, 400 };

    void Start() {
        // ComboData.Ins is set in Awake, and all Awakes run before Starts for objects loaded
        // together, so it is available here.
        ComboData.Ins.ComboGet += ComboGet;
    }

    void ComboGet(int comboCount, Vector3 pos) {
        // In the Teach scene the world position is projected to screen pixels through the main
        // camera. Elsewhere the world position is used as is, with the anchored Z then zeroed.
        if (Application.loadedLevelName == "Teach") {
            m_RectTransform.position = Camera.main.WorldToScreenPoint(pos);
        }
        else {
            m_Transform.position = pos;
            m_RectTransform.anchoredPosition3D = m_RectTransform.anchoredPosition3D.SetZ(0f);
        }
        
        m_ComboText.TextSet(comboCount.ToString()).ColorSet(GetColorIndex(comboCount));
        m_Animator.SetTrigger("ScaleShow");
    }

    void Update() {
        if (ComboData.Ins.TimeLeftRatio > 0f)
            m_ComboText.RatioSet(ComboData.Ins.TimeLeftRatio);
        else
            m_ComboText.Hide();
    }


    private int GetColorIndex(int comboCount) {
        // Returns the first tier whose limit exceeds the count: 5 gives 0, 10 gives 1, 150 gives
        // 3, and 400 or more gives 5, one past the last limit.
        for (int i = 0; i < colorLimit.Length; i++)
            if (comboCount < colorLimit[i])
                return i;
        return colorLimit.Length;
    }

    private Transform _m_Transform;
    private Transform m_Transform {
        get { return _m_Transform ?? (_m_Transform = transform); }
    }
    private BoxCollider _m_BoxCollider;
    private BoxCollider m_BoxCollider {
        get { return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); }
    }
    private Rigidbody _m_Rigidbody;
    private Rigidbody m_Rigidbody {
        get { return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); }
    }
    private MeshRenderer _m_MeshRenderer;
    private MeshRenderer m_MeshRenderer {
        get { return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); }
    }
    private RectTransform _m_RectTransform;
    private RectTransform m_RectTransform {
        get { return _m_RectTransform ?? (_m_RectTransform = GetComponent<RectTransform>()); }
    }
}
