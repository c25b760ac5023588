/*
 * On Awake, picks one random index and uses it both for the displayed sprite and for the trail
 * material; CurntRandomIndex exposes the chosen index.
 */
using UnityEngine;
using NortaLix;

public class BulletRandomSprite : MyBehavier
{
    [SerializeField]
    private Sprite[] m_SpriteArray;
    [SerializeField]
    private ParticleSystemRenderer m_TrailParticleRenderer;
    [SerializeField]
    private Material[] m_TrailParticleMaterialArray;
    private int _CurntRandomIndex = 0;
    public int CurntRandomIndex
    {
        get { return _CurntRandomIndex; }
    }
    private void Awake()
    {
        // Random.Range with int arguments excludes the upper bound, giving 0 to Length-1. The same
        // index is used for the material array, so both arrays must be in matching order.
        int curntRandomIndex = Random.Range(0, m_SpriteArray.Length);
        m_SpriteRenderer.sprite = m_SpriteArray[curntRandomIndex];
        if (m_TrailParticleRenderer != null)
        {
            m_TrailParticleRenderer.material = m_TrailParticleMaterialArray[curntRandomIndex];
        }
        _CurntRandomIndex = curntRandomIndex;
    }
}
