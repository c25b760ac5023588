/*
 * Holds lazily cached accessors for common components on its GameObject. Each property returns its
 * backing field. On first use, while that field is null, it fills the field from transform or from
 * GetComponent.
 */
using UnityEngine;

public class FacebookText : MonoBehaviour
{
    #region cache
    /// <summary>
    /// Each backing field stays null until its property is first read.
    /// </summary>
    private Transform _m_Transform;
    private BoxCollider _m_BoxCollider;
    private Rigidbody _m_Rigidbody;
    private MeshRenderer _m_MeshRenderer;
    private ParticleSystem _m_ParticleSystem;
    private ParticleSystemRenderer _m_ParticleSystemRenderer;
    private RectTransform _m_RectTransform;
    private UnityEngine.UI.Image _m_Image;
    private UnityEngine.UI.Text _m_Text;
    private UnityEngine.UI.Button _m_Button;
    
    private Transform m_Transform
    {
        get{
            // The ?? assignment fetches, stores and returns the value in one step.
            return _m_Transform??(_m_Transform=transform);
        }
    }
    private BoxCollider m_BoxCollider
    {
        get{
            // Looks only on this GameObject, not on its children or parents.
            return _m_BoxCollider??(_m_BoxCollider=GetComponent<BoxCollider>());
        }
    }
    private Rigidbody m_Rigidbody
    {
        get{
            return _m_Rigidbody??(_m_Rigidbody=GetComponent<Rigidbody>());
        }
    }
    private MeshRenderer m_MeshRenderer
    {
        get{
            return _m_MeshRenderer??(_m_MeshRenderer=GetComponent<MeshRenderer>());
        }
    }
    private ParticleSystem m_ParticleSystem
    {
        get{
            return _m_ParticleSystem??(_m_ParticleSystem=GetComponent<ParticleSystem>());
        }
    }
    private ParticleSystemRenderer m_ParticleSystemRenderer
    {
        get{
            return _m_ParticleSystemRenderer??(_m_ParticleSystemRenderer=GetComponent<ParticleSystemRenderer>());
        }
    }

    private RectTransform m_RectTransform
    {
        get{
            // Only UI objects carry a RectTransform for this lookup to find.
            return _m_RectTransform??(_m_RectTransform=GetComponent<RectTransform>());
        }
    }

    private UnityEngine.UI.Image m_Image
    {
        get{
            return _m_Image??(_m_Image=GetComponent<UnityEngine.UI.Image>());
        }
    }

    private UnityEngine.UI.Text m_Text
    {
        get{
            return _m_Text??(_m_Text=GetComponent<UnityEngine.UI.Text>());
        }
    }

    private UnityEngine.UI.Button m_Button
    {
        get{
            return _m_Button??(_m_Button=GetComponent<UnityEngine.UI.Button>());
        }
    }
    #endregion

    public void FlushText()
    {
    }

    
}
