/*
 * Keeps the power count behind a static Ins set in Awake, which the bar and other components read
 * through Power. PowerDown lowers it by one, ClearPower resets it, and SetPowerForScoreLevel
 * writes a value directly.
 */
using UnityEngine;

public class PowerData : MonoBehaviour
{
	int m_Power = 0;

	public static PowerData Ins = null;

	/// <summary>
	/// The last instance to wake replaces Ins; nothing clears it on destroy.
	/// </summary>
	void Awake()
	{
		Ins = this;
	}

	public void PowerUp()
	{
	}

	public void PowerDown()
	{
		// Stops at zero: from 1, one call gives 0 and a second leaves it at 0.
		if(m_Power == 0)return;

		m_Power--;
	}

	public void SetPower(int value)
	{
	}

	public void SetPowerForScoreLevel(int value)
	{
		// No clamping here; the value is stored as given.
		m_Power = value;
	}

	public void ClearPower()
	{
		m_Power = 0;
	}

	public int Power
	{
		get
		{
			return m_Power;
		}
	}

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
}
