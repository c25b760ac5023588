/*
 * A short-lived popup: on Start it plays its sound if voice is on, and 0.4 seconds later it
 * reports its stored position to PowerUp and destroys itself. SetPos, SetNumber and SetColor
 * return the same object, so a spawner can chain them right after creating it. If SetPos is never
 * called, PowerUp receives Vector3.zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class LuckEight : MonoBehaviour
{
    #region get transform

    private Transform _m_Transform;
    private Transform m_Transform 
    {
        get
        {
            if (_m_Transform == null)
                _m_Transform = transform;

            return _m_Transform;
        }
    }

    #endregion

    #region get BoxCollider

    private BoxCollider _m_BoxCollider;
    private BoxCollider m_BoxCollider 
    {
        get
        {
            if (_m_BoxCollider == null)
                _m_BoxCollider = GetComponent<BoxCollider>();

            return _m_BoxCollider;
        }
    }

    #endregion

    #region get Rigidbody

    private Rigidbody _m_Rigidbody;
    private Rigidbody m_Rigidbody 
    {
        get
        {
            if (_m_Rigidbody == null)
                _m_Rigidbody = GetComponent<Rigidbody>();

            return _m_Rigidbody;
        }
    }

    #endregion

    #region get MeshRenderer

    private MeshRenderer _m_MeshRenderer;
    private MeshRenderer m_MeshRenderer 
    {
        get
        {
            if (_m_MeshRenderer == null)
                _m_MeshRenderer = GetComponent<MeshRenderer>();

            return _m_MeshRenderer;
        }
    }

    #endregion

	private Vector3 m_Pos;
    [SerializeField]
    private Color[] textColor;
    // Use this for initialization
    void Start()
    {
        // Death is called by name, so renaming it breaks the delayed call silently.
        Invoke("Death", 0.4f);

		if(Archive.Voice)
		{
            m_Sound.Play();
		}
    }

	void Death()
	{
		PowerUp.Ins.PowerUpGet(m_Pos);

		Destroy(gameObject);
	}

    public LuckEight SetPos(Vector3 pos)
    {
		m_Pos = pos;
        return this;
    }

    public LuckEight SetNumber(string text)
    {
        // Writes the first Text found on this object or its children.
        GetComponentInChildren<Text>().text = text;
        return this;
    }

    public LuckEight SetColor(int index)
    {
        // index must fall within the serialized textColor array.
        GetComponentInChildren<Text>().color = textColor[index];
        return this;
    }
    [SerializeField]
    private AudioSource m_Sound;
}
