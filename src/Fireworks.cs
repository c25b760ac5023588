/*
 * Plays a fireworks burst. Hide turns off the fireworks mesh and plays every particle system in
 * m_GetParticle. When Archive.Voice is on, it also plays the first clip four times within 0.4 s.
 * Show and Clear only switch the mesh on or off, and the cached accessors work as in the other
 * components here.
 */
using UnityEngine;

public class Fireworks : MonoBehaviour
{
    #region Inspector prop

    [SerializeField]
    private ParticleSystem[] m_GetParticle;
    
    [SerializeField]
    private MeshRenderer m_FireworksMesh;


    [SerializeField]
    private AudioClip[] m_ClipArray;
    [SerializeField]
    private AudioSource m_AudioSource;

    #endregion

    #region cache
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
            return _m_Transform??(_m_Transform=transform);
        }
    }
    private BoxCollider m_BoxCollider
    {
        get{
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
    

    #region API

    public void Hide()
    {
        m_FireworksMesh.enabled=false;

        // Particles play even with sound off, because the voice check comes after them.
        for (int i=0; i<m_GetParticle.Length; i++)
            m_GetParticle[i].Play();

        if (!Archive.Voice)
            return;
        
        
        // Needs at least one clip in m_ClipArray and an assigned m_AudioSource.
        m_AudioSource.clip=m_ClipArray[0];
        PlaySound();
        // Invoke finds PlaySound by its name, so renaming that method stops the delayed plays.
        // AudioSource.Play restarts a clip that is already playing, so a clip longer than a gap
        // (0.15, 0.15, 0.1 s) is cut at the next play.
        Invoke("PlaySound",0.15f);
        Invoke("PlaySound",0.3f);
        Invoke("PlaySound",0.4f);
    }
    void PlaySound()
    {
        m_AudioSource.Play();
    }
    public void Clear()
    {
        m_FireworksMesh.enabled=false;
    }
    public void Show()
    {
        m_FireworksMesh.enabled=true;
    }

    #endregion

}
