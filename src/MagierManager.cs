/*
 * Singleton that toggles the Image on its own object through Show and Hide. Ins is null before
 * Awake and again after the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MagierManager : MonoBehaviour 
{
	public static MagierManager Ins = null;

    #region get Image

    private Image _m_Image;
    private Image m_Image 
    {
        get
        {
            if (_m_Image == null)
                _m_Image = GetComponent<Image>();

            return _m_Image;
        }
    }

    #endregion

    void Awake()
    {
        Ins = this;
    }

    void OnDestroy()
    {
        Ins = null;
    }

    public void Hide()
    {
        m_Image.enabled = false;
    }

    public void Show()
    {
        m_Image.enabled = true;
    }
}
