/*
 * Holds materials and meshes assigned in the inspector, so other code can reach them through the
 * static Ins that Awake sets. There are two material sets: a normal style and a Matrix-prefixed
 * style. Each set has particle counterparts for some of its colors. The component also caches
 * lookups of its own Transform, BoxCollider, Rigidbody and MeshRenderer.
 */
using UnityEngine;

/// <summary>
/// Materials and meshes set in the inspector, for the normal style and the matrix style, reached
/// through the static Ins that Awake sets.
/// </summary>
public class MaterialCenter : MonoBehaviour
{
    #region Normal

    [Header("Normal style")]
    public Material Blue;
    public Material Red;
    public Material Orange;
    public Material Green;
    public Material Black;
    public Material DepBlue;
    public Material AlphaRed;
    public Material CoinGold;
    public Material LightBlue;

    /// <summary>
    /// Only six of the nine normal colors have a particle material; Orange, AlphaRed and LightBlue
    /// have none.
    /// </summary>
    public Material ParticleBlue;
    public Material ParticleRed;
    public Material ParticleGreen;
    public Material ParticleBlack;
    public Material ParticleDepBlue;
    public Material ParticleCoinGold;

    #endregion

    #region Matrix
    [Header("Matrix style")]
    public Material MatrixBlue;
    public Material MatrixRed;
    public Material MatrixOrange;
    public Material MatrixGreen;
    public Material MatrixBlack;
    public Material MatrixDepBlue;
    public Material MatrixAlphaRed;
    public Material MatrixCoinGold;

    public Material MatrixParticleBlue;
    public Material MatrixParticleRed;
    public Material MatrixParticleGreen;
    public Material MatrixParticleBlack;
    public Material MatrixParticleDepBlue;
    public Material MatrixParticleCoinGold;
    #endregion

    #region Red Full Mesh
    [Header("Red Full Mesh")]
    public Mesh RedFullMesh;
    #endregion

    #region Normal Box Mesh
    [Header("Normal Box Mesh")]
    public Mesh NormalBoxMesh;
    #endregion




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
            // The comparison uses Unity's overloaded equality, so a missing or destroyed component
            // reads as null and the lookup runs again on the next access.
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

    /// <summary>
    /// Ins stays null until Awake runs, and Unity does not fix Awake order between objects. Another
    /// script's Awake may therefore see null, and a second instance would overwrite Ins.
    /// </summary>
    public static MaterialCenter Ins = null;

    void Awake()
    {
        Ins = this;
    }
}
