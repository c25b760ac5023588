/*
 * Shows an integer in UI as a row of sprite digits. SetValue caps the value at the largest number
 * the slots can hold and splits it into right-aligned digits, with unused leading slots marked -1.
 * ShowNumber then sizes the slots and lays them out left to right by sprite width. The root rect
 * is offset by half the drawn width and half the tallest digit sprite, each scaled by the anchor
 * point. Start calls InitAllImage first, so every slot and the root begin with zero size, zero
 * pivot and zero position.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;
public class BMFont : MonoBehaviour
{
    [SerializeField]
    private Sprite[] m_NumberSprite; // 如果想要显示任意数字就必须包含0-9十个左右的图片，如果只是想显示个位数的话就可以少放⼏个对应显示的图片
    [SerializeField]
    private Image[] m_ImageArray; // 这个⾥是⽤来显示数字的ui数组，该数组的长度代表可以显示的最⼤数值的位数，⽐如定义为4，那么可以显示的最⼤数值就是9999
    private RectTransform[] _m_ImageRect;
    [SerializeField]
    private RectTransform m_NumberRoot;// 这个属性⽤来执⾏最终显示内容的中⼼点对应在ui上的点，
    [SerializeField]
    private Vector2 m_AnchorPoint = Vector2.zero; //通过⼀个将数字⽰为m_ImageRect⻓度*m_anchorPosition的点的偏移值。⽐如你显示了数字12，
    // 然后m_ImageRect0的⻓度是10，m_ImageRect1的⻓度是77，整个的显示内容的⻓度就是10+77 = 87，那么会拿87*m_anchorPosition的值作为偏移量来偏移显示内容

    float m_CurntWidth; // 当前该数字显示出来⼀共有多⻓
    int m_CurntValue; // 当前数字
    int[] m_CurntValueArray; // 分离出当前数字的数组形式

    int _MaxValue; // 该实例可以显示的最⼤数值
    /// <summary>
    /// Builds one 9 per slot on first read and caches it: 4 slots give 9999. With no slots it stays
    /// 0 and is rebuilt on every read.
    /// </summary>
    public int MaxValue // 只读属性，⽤来访问该实例的可以显示的最⼤数值
    {
        get
        {
            if (_MaxValue == 0)
            {
                for (int i = 0; i < this.m_ImageArray.Length; ++i)
                {
                    _MaxValue = _MaxValue * 10 + 9;
                }
            }
            return _MaxValue;
        }
    }

    public int StrLength // 只读属性，⽤来访问该实例的显示位数，实际上就是m_ImageArray这个数组的⻓度
    {
        get { return m_ImageArray.Length; }
    }

    public void SetValue(int value) // 设置需要显⽰的数值的⽅法
    {
        // Values above the cap are cut down, so 12345 on 4 slots shows 9999.
        m_CurntValue = Mathf.Min(value, MaxValue);
        m_CurntValueArray = IsolatedNumber(m_CurntValue, StrLength);
        ShowNumber(m_CurntValueArray);
    }

    [ContextMenu("Test")]
    void Test()
    {
        this.SetValue(123);
    }

    [ContextMenu("Init All Image")]
    public void InitAllImage()
    {
        // A zero pivot makes each later anchoredPosition refer to the lower-left corner, which the
        // left-to-right layout in ShowNumber relies on.
        for (int i = 0; i < m_ImageRect.Length; ++i)
        {
            m_ImageRect[i].SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0f);
            m_ImageRect[i].SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 0f);
            m_ImageRect[i].pivot = Vector2.zero;
            m_ImageRect[i].anchoredPosition = Vector2.zero;
        }
        m_NumberRoot.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0f);
        m_NumberRoot.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 0f);
        m_NumberRoot.pivot = Vector2.zero;
        m_NumberRoot.anchoredPosition = Vector2.zero;
    }

    /// <summary>
    /// Expects an array as long as StrLength in which every non-negative entry indexes
    /// m_NumberSprite. Slots holding -1 get zero size, so they take no width.
    /// </summary>
    void ShowNumber(int[] valueArray)
    {
        m_CurntWidth = 0f;
        for (int i = 0; i < StrLength; ++i)
        {
            if (valueArray[i] < 0)
            {
                m_ImageRect[i].SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0f);
                m_ImageRect[i].SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 0f);
                m_ImageRect[i].anchoredPosition = Vector2.zero;
            }
            else
            {
                m_ImageRect[i].SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, m_NumberSprite[valueArray[i]].rect.width);
                m_ImageRect[i].SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, m_NumberSprite[valueArray[i]].rect.height);
                // Each visible digit starts where the previous one ended, so widths 10 and 77 put
                // the second digit at x = 10.
                m_ImageRect[i].anchoredPosition = VectorTool.SetX(Vector2.zero, m_CurntWidth);
                m_ImageArray[i].sprite = m_NumberSprite[valueArray[i]];
                m_CurntWidth += m_NumberSprite[valueArray[i]].rect.width;
            }
        }
        // Uses half the drawn width but half the tallest sprite in m_NumberSprite, not of the
        // shown digits. With width 60 and anchor (-1, 0) the root moves to x = -30.
        m_NumberRoot.anchoredPosition = new Vector2(m_HalfWidth * m_AnchorPoint.x, m_HalfHeight * m_AnchorPoint.y);
    }

    // Use this for initialization
    void Start()
    {
        InitAllImage();
    }

    float m_HalfWidth { get { return m_CurntWidth / 2f; } }
    float _m_CurntHeight = -1f;
    /// <summary>
    /// -1 means not yet computed; the first read scans every sprite and keeps the greatest rect
    /// height.
    /// </summary>
    float m_CurntHeight
    {
        get
        {
            if (_m_CurntHeight == -1f)
            {
                for (int i = 0; i < this.m_NumberSprite.Length; ++i)
                {
                    if (this._m_CurntHeight < this.m_NumberSprite[i].rect.height)
                    {
                        this._m_CurntHeight = this.m_NumberSprite[i].rect.height;
                    }
                }
            }
            return _m_CurntHeight;
        }
    }
    float m_HalfHeight { get { return m_CurntHeight / 2f; } }

    RectTransform[] m_ImageRect
    {
        get
        {
            // Built once from m_ImageArray, so a later change to that array's length is not picked
            // up.
            if (_m_ImageRect == null)
            {
                _m_ImageRect = new RectTransform[m_ImageArray.Length];
                for (int i = 0; i < _m_ImageRect.Length; ++i)
                {
                    _m_ImageRect[i] = m_ImageArray[i].rectTransform;
                }
            }
            return _m_ImageRect;
        }
    }

    Transform _m_Transform;
    Transform m_Transform
    {
        get
        {
            return _m_Transform == null ? (_m_Transform = transform) : _m_Transform;
        }
    }

    BoxCollider _m_BoxCollider;
    BoxCollider m_BoxCollider
    {
        get { return _m_BoxCollider == null ? (_m_BoxCollider = GetComponent<BoxCollider>()) : _m_BoxCollider; }
    }

    Rigidbody _m_Rigidbody;
    Rigidbody m_Rigidbody
    {
        get { return _m_Rigidbody == null ? (_m_Rigidbody = GetComponent<Rigidbody>()) : _m_Rigidbody; }
    }

    MeshRenderer _m_MeshRenderer;
    MeshRenderer m_MeshRenderer
    {
        get { return _m_MeshRenderer == null ? (_m_MeshRenderer = GetComponent<MeshRenderer>()) : _m_MeshRenderer; }
    }

    /// <summary>
    /// Right-aligns the decimal digits of value into length slots and fills the unused leading
    /// slots with -1, so 123 in 4 slots gives [-1, 1, 2, 3]. A longer string keeps only its last
    /// length digits: 12345 in 4 slots gives [2, 3, 4, 5].
    /// </summary>
    static int[] IsolatedNumber(int value, int length)
    {
        int[] arr = new int[length];
        string valueStr = value.ToString();
        for (int i = length - 1, j = valueStr.Length - 1; i >= 0; --i, --j)
        {
            if (j < 0)
            {
                arr[i] = -1;
            }
            else
            {
                arr[i] = int.Parse(valueStr[j].ToString());
            }
        }
        return arr;
    }
}
