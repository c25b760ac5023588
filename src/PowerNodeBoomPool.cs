/*
 * Wraps a Pool of PowerNodeBoom effects behind a static Show call that needs only a position.
 */
using UnityEngine;
using NortaLix;

public class PowerNodeBoomPool : MonoBehaviour
{
	[SerializeField]PowerNodeBoom[] m_NodeArray;

    #region 缓存

    Transform _m_Transform;
    BoxCollider _m_BoxCollider;
    Rigidbody _m_Rigidbody;

    MeshRenderer _m_MeshRenderer;


    Transform m_Transform
    {
        get
        {
            return _m_Transform ?? (_m_Transform = transform);
        }
    }

    BoxCollider m_BoxCollider
    {
        get
        {
            return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>());
        }
    }

    Rigidbody m_Rigidbody
    {
        get
        {
            return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>());
        }
    }

    MeshRenderer m_MeshRenderer
    {
        get
        {
            return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>());
        }
    }

    #endregion

    /// <summary>
    /// Built anew in each Awake and cleared in OnDestroy; Show throws if called while it is null.
    /// </summary>
    static Pool _ins = null;

    void Awake()
    {
        _ins = new Pool();
        _ins.m_NodeArray = m_NodeArray;
        _ins.StartUp();
    }

    void OnDestroy()
    {
    	_ins = null;
    }

    /// <summary>
    /// Called from PowerNode.SwitchOff with the orb's final position.
    /// </summary>
    public static void Show(Vector3 startPos)
    {
    	_ins.SwitchOnOneNode(startPos);
    }
}
