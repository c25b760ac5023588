/*
 * Spawns bullets by instantiating a prefab picked from serialized arrays and passing the caller's
 * speed, index and position to Bullet.Init on the new object. The prefab is chosen either from the
 * game's current bullet index or from a random one. Four indexes select a family array, and a
 * random member of that array is chosen per shot. Outside the Menu scene, Start subscribes to
 * GameProcess style changes, and GetCurntClip supplies the fire sound based on score level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene-wide bullet spawner, reached through the static Ins set in Awake.
/// </summary>
public class BulletPool : MonoBehaviour
{
    private int m_CurntBulletIndex = 0;
    [SerializeField]
    private GameObject[] m_BullletPrefab;
    [SerializeField]
    private GameObject[] m_GhostsPrefab;
    [SerializeField]
    private GameObject[] m_AliensPrefab;
    [SerializeField]
    private GameObject[] m_IncantationPrefab;
    [SerializeField]
    private GameObject[] m_PokerPrefab;

    [SerializeField]
    private AudioClip m_FireSound;

    #region Component
    /// <summary>
    /// Each backing field is filled on first read of its property and reused afterwards, so the
    /// lookup runs once per component.
    /// </summary>
    private Transform _m_Transform;
    private Transform m_Transform
    {
        get { return _m_Transform ?? (_m_Transform = transform); }
    }

    private BoxCollider _m_BoxCollider;
    private BoxCollider m_BoxCollider
    {
        get { return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); }
    }

    private Rigidbody _m_Rigidbody;
    private Rigidbody m_Rigidbody
    {
        get { return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); }
    }

    private MeshRenderer _m_MeshRenderer;
    private MeshRenderer m_MeshRenderer
    {
        get { return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); }
    }
    #endregion

    /// <summary>
    /// Awake assigns this, so the last pool to run Awake is the one callers reach.
    /// </summary>
    public static BulletPool Ins = null;

    private void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// The menu scene has no GameProcess style events, so the subscription is skipped there.
    /// </summary>
    private void Start()
    {
        if (SceneManager.GetActiveScene().name == "Menu")
        {
            return;
        }
        // Start runs after every Awake in the scene, but GameProcess.Ins must already be assigned
        // here in non-Menu scenes or this line throws.
        GameProcess.Ins.OnStyleChanged += OnStyleChanged;
    }

    /// <summary>
    /// Indexes 8, 11, 15 and 26 are bullet families that pick a random prefab from their own array
    /// per shot; any other index must be valid in m_BullletPrefab.
    /// </summary>
    public void FireBullet(float speed, int index, Vector3 pos)
    {
        // The prefab comes from GameProcess.Ins.BulletIndex, not from the index argument, which is
        // only passed on to Init. For example, with BulletIndex 11 and three ghost prefabs,
        // Random.Range(0, 3) picks slot 0, 1 or 2.
        if (GameProcess.Ins.BulletIndex == 8)
        {
            // If a family array is empty, Random.Range(0, 0) returns 0 and indexing the array
            // throws.
            GameObject curnt = Instantiate(m_AliensPrefab[Random.Range(0, m_AliensPrefab.Length)]);
            curnt.GetComponent<Bullet>().Init(speed, index, pos);
        }
        else if (GameProcess.Ins.BulletIndex == 11)
        {
            GameObject curnt = Instantiate(m_GhostsPrefab[Random.Range(0, m_GhostsPrefab.Length)]);
            curnt.GetComponent<Bullet>().Init(speed, index, pos);
        }
        else if (GameProcess.Ins.BulletIndex == 15)
        {
            GameObject curnt = Instantiate(m_IncantationPrefab[Random.Range(0, m_IncantationPrefab.Length)]);
            curnt.GetComponent<Bullet>().Init(speed, index, pos);
        }
        else if (GameProcess.Ins.BulletIndex == 26)
        {
            GameObject curnt = Instantiate(m_PokerPrefab[Random.Range(0, m_PokerPrefab.Length)]);
            curnt.GetComponent<Bullet>().Init(speed, index, pos);
        }
        else
        {
            GameObject curnt = Instantiate(m_BullletPrefab[GameProcess.Ins.BulletIndex]);
            curnt.GetComponent<Bullet>().Init(speed, index, pos);
        }
    }

    /// <summary>
    /// Same prefab choice as FireBullet, but driven by a freshly rolled index instead of the game's
    /// current one.
    /// </summary>
    public void FireBulletWithRandom(float speed, int index, Vector3 pos)
    {
        // Upper bound is exclusive, so every index from 0 to BulletCount - 1 can come up,
        // including the family indexes.
        int curntIndex = Random.Range(0, SoomlaMarketTools.BulletCount);
        if (curntIndex == 8)
        {
            GameObject curnt = Instantiate(m_AliensPrefab[Random.Range(0, m_AliensPrefab.Length)]);
            curnt.GetComponent<Bullet>().Init(speed, index, pos);
        }
        else if (curntIndex == 11)
        {
            GameObject curnt = Instantiate(m_GhostsPrefab[Random.Range(0, m_GhostsPrefab.Length)]);
            curnt.GetComponent<Bullet>().Init(speed, index, pos);
        }
        else if (curntIndex == 15)
        {
            GameObject curnt = Instantiate(m_IncantationPrefab[Random.Range(0, m_IncantationPrefab.Length)]);
            curnt.GetComponent<Bullet>().Init(speed, index, pos);
        }
        else if (curntIndex == 26)
        {
            GameObject curnt = Instantiate(m_PokerPrefab[Random.Range(0, m_PokerPrefab.Length)]);
            curnt.GetComponent<Bullet>().Init(speed, index, pos);
        }
        else
        {
            // Any non-family value below BulletCount can land here, so m_BullletPrefab needs at
            // least BulletCount entries.
            GameObject curnt = Instantiate(m_BullletPrefab[curntIndex]);
            curnt.GetComponent<Bullet>().Init(speed, index, pos);
        }
    }

    private void OnStyleChanged(int curnt)
    {
    }

    #region GetClip

    /// <summary>
    /// The fire sound plays only above score level 1; callers get null below that.
    /// </summary>
    public AudioClip GetCurntClip()
    {
        // A CurntScoreLevel of 2 returns the clip, while 1 or 0 returns null.
        if (ScoreLevel.Ins.CurntScoreLevel > 1)
        {
            return m_FireSound;
        }
        return null;
    }
    #endregion
}
