/*
 * While started, spawns a copy of m_Prefab whenever m_Countdown.IfCountdownOverThenFlush reports
 * true (countdown length 0.02 s). Each copy goes to a random local point in the rectangle spanned
 * by m_LT and m_RB. It is parented here, left unrotated, scaled and stamped with its spawn time.
 */
using UnityEngine;
using NortaLix;

public class ExplosionMirrorManager : MonoBehaviour
{
    #region prop

    private Countdown m_Countdown=new Countdown(0.02f);

    #endregion

    #region inspector prop

    [SerializeField]
    private GameObject m_Prefab;

    [SerializeField]
    private Transform m_LT;
    [SerializeField]
    private Transform m_RB;

    private bool s_IsStart = false;

    #endregion

    #region cache

    private Transform _m_Transform;
    private BoxCollider _m_BoxCollider;
    private Rigidbody _m_Rigidbody;
    private MeshRenderer _m_MeshRenderer;
    
    /// <summary>
    /// Lazily cached lookups: each one fetches its value only while the backing field is null and
    /// reuses it afterward.
    /// </summary>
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

    #endregion

    #region Test Function

    /// <summary>
    /// Listed in the Inspector context menu so spawning can be started in the editor.
    /// </summary>
    [ContextMenu("test")]
    void Test()
    {
        StartExplosion();
    }

    #endregion

    #region API

    public void StartExplosion()
    {
        s_IsStart = true;
    }
    public void StopExplosion()
    {
        s_IsStart = false;
    }

    #endregion

    #region update

    void Update ()
    {
        // Spawns at most one copy per frame, so at 30 frames per second no more than 30 appear
        // each second.
        if (s_IsStart && m_Countdown.IfCountdownOverThenFlush)
        {
            m_Prefab_RandomInsert();
        }
    }

    #endregion

    #region tool

    void m_Prefab_RandomInsert()
    {
        Vector3 pos=Vector3.zero;
        // Separate random fractions for x and y let any point in the rectangle be picked; z stays
        // 0.
        pos.x=Mathf.Lerp(m_LT.localPosition.x,m_RB.localPosition.x,UnityEngine.Random.Range(0f,1f));
        pos.y=Mathf.Lerp(m_LT.localPosition.y,m_RB.localPosition.y,UnityEngine.Random.Range(0f,1f));

        GameObject newObject=GameObject.Instantiate(m_Prefab);
        newObject.transform.parent=m_Transform;
        newObject.transform.localPosition=pos;
        newObject.transform.localEulerAngles=Vector3.zero;
        // x and z stay 0.5, while y is 0.5 divided by this object's y scale; with a y scale of 2
        // it is 0.25, so the copy ends up with the same 0.5 height after this parent's scaling.
        newObject.transform.localScale=new Vector3(0.5f,0.5f,0.5f).SetY(1/m_Transform.localScale.y*0.5f);

        // Reading .material gives the copy its own material instance, so each copy keeps its own
        // _StartTime.
        newObject.GetComponent<MeshRenderer>().material.SetFloat("_StartTime",Time.time);
    }

    #endregion
}
