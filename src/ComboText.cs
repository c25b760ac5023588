/*
 * Draws one combo number on three Text components (main, shadow and mask) and sizes a mask
 * rectangle from a time ratio. TextSet and ColorSet return this so calls can be chained. Hide
 * blanks all three texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboText : MonoBehaviour {
    [SerializeField]
    private Color[] colorArray;

    [SerializeField]
    private Text m_Text;
    [SerializeField]
    private Text m_TextShadow;
    [SerializeField]
    private Text m_TextMask;
    [SerializeField]
    private RectTransform m_Top;
    [SerializeField]
    private RectTransform m_Bottom;

    [SerializeField]
    private RectTransform m_MaskRect;

    public ComboText TextSet(string str) {
        m_Text.text = str;
        m_TextShadow.text = str;
        m_TextMask.text = str;
        return this;
    }

    public ComboText ColorSet(int index) {
        // Only the main text takes the colour, and colorArray needs an entry for every index a
        // caller passes.
        m_Text.color = colorArray[index];
        return this;
    }

    public void RatioSet(float ratio) {
        // The mask height is the vertical span between m_Top and m_Bottom times (1 − ratio). With
        // a 100-unit span, ratio 1 gives 0 and ratio 0.25 gives 75. Abs keeps the height positive
        // whichever anchor is higher.
        m_MaskRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Mathf.Abs((m_Top.anchoredPosition.y - m_Bottom.anchoredPosition.y) * (1f - ratio)));
    }

    public void Hide() {
        // This clears only the strings; colour and mask size stay as they were.
        m_Text.text = string.Empty;
        m_TextShadow.text = string.Empty;
        m_TextMask.text = string.Empty;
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
}
