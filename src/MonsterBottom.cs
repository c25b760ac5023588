/*
 * Moves the bottom body along z in three ways: a direct Rigidbody velocity, a constant force, or
 * an instant position offset. It also turns a line index into a local z position for LineSpwan.
 * Each setter writes only the z component and leaves x and y at zero.
 */
using UnityEngine;
using NortaLix;

public class MonsterBottom : MonoBehaviour 
{

	[SerializeField]
	private float m_IntervalSize = 0.2f;


	public void SetSpeed(float value)
	{
		m_Rigid_SetSpeed(value);
	}

	public void SetForce(float value)
	{
		m_Force_SetForce(value);
	}

	public void AddPosOffset(float value)
	{
		m_Trans_AddPosOffset(value);
	}

    public void PauseBottom()
    {
    }

    public void ContinueBottom()
    {
    }


	public Vector3 GetLocalPosWithIndex(int index)
	{
		// With the default 0.2 interval, index 1 maps to z 0, index 5 maps to 0.8, and index 0
		// gives -0.2.
		return Vector3.zero.SetZ((index-1)*m_IntervalSize);
	}

    #region get Transform [m_Trans]
    private Transform _m_Trans;
    private Transform m_Trans 
    {
        get
        {
            if (_m_Trans == null)
                _m_Trans = transform;

            return _m_Trans;
        }
    }
	private void m_Trans_AddPosOffset(float value)
	{
        // Moves the transform directly, without the physics step.
        m_Trans.position += Vector3.forward * value;
	}
    #endregion

	#region get Rigidbody [m_Rigid]
	private Rigidbody _m_Rigid;
	private Rigidbody m_Rigid 
	{
		get
		{
			if (_m_Rigid == null)
				_m_Rigid = GetComponent<Rigidbody>();

			return _m_Rigid;
		}
	}
	private void m_Rigid_SetSpeed(float value)
	{
		// A speed under 0.01 in magnitude makes the body kinematic instead of setting its
		// velocity, so the constant force no longer moves it until a larger speed is set.
		if(Mathf.Abs(value)<0.01f)
		{
			m_Rigid.isKinematic = true;
		}
		else
		{
			m_Rigid.isKinematic = false;
			m_Rigid.velocity = Vector3.zero.SetZ(value);
		}
	}
	#endregion
	 #region get ConstantForce [m_Force]
    private ConstantForce _m_Force;
    private ConstantForce m_Force 
    {
        get
        {
            if (_m_Force == null)
                _m_Force = GetComponent<ConstantForce>();

            return _m_Force;
        }
    }
	private void m_Force_SetForce(float value)
	{
		 m_Force.force = Vector3.zero.SetZ(value);
	}
    #endregion

}
