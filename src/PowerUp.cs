/*
 * Marks where a power-up was collected, sends a burst of ten pooled power nodes from there toward
 * the power bar's top position, and plays a sound if the Voice setting is on.
 */
using UnityEngine;
using NortaLix;

public class PowerUp : MonoBehaviour {

  /// <summary>
  /// Set to the most recently awakened instance and null before any Awake runs.
  /// </summary>
  public static PowerUp Ins = null;

  const int POWER_NODE_COUNT = 10;

  [SerializeField]
  private PowerBarColor m_pbc;
  [SerializeField]
  private AudioSource m_Sound;
 
  void Awake() {
    Ins = this;
  }
  
  public void PowerUpGet(Vector3 pos) {
    // The offset is a zero vector with only its Y set.
    m_Transform.position = pos + Vector3.zero.SetY(0.19f);

    for(int i = 0; i < POWER_NODE_COUNT; i++)
      PowerNodePool.Show(m_Transform.position, m_pbc.TopPos); 

    if (Archive.Voice)
      m_Sound.Play();
  }
  
  #region Components
  
  Transform _m_Transform; Transform m_Transform { get { 
      return _m_Transform ?? (_m_Transform = transform); } }

  BoxCollider _m_BoxCollider; BoxCollider m_BoxCollider { get { 
      return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); } }

  Rigidbody _m_Rigidbody; Rigidbody m_Rigidbody { get { 
      return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); } }

  MeshRenderer _m_MeshRenderer; MeshRenderer m_MeshRenderer { get { 
      return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); } }

  #endregion
}
