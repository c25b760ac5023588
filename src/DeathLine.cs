/*
 * Ends the game when a Box-layer collider crosses the segment from m_From to m_To, checked each
 * frame while a game is running. On a first hit, every Bullet is updated and killed and every Line
 * is updated. Then the ray is cast again, and GameOver runs only if the segment is still blocked.
 */
using UnityEngine;

public class DeathLine : MonoBehaviour {
    [SerializeField]
    private Transform m_From;
    [SerializeField]
    private Transform m_To;

    void Update() {
        if (!GameProcess.Ins.IsGamming)
            return;

        // The direction is normalized and the distance is the segment length, so only colliders
        // between the two points count.
        if (Physics.Raycast(m_From.position, (m_To.position - m_From.position).normalized, (m_To.position - m_From.position).magnitude, LayerMask.GetMask("Box"))) {
            var allBullet = FindObjectsOfType<Bullet>();
            foreach (var bul in allBullet) {
                bul.Update();
                bul.Death();
            }

            var allLine = FindObjectsOfType<Line>();
            foreach (var line in allLine) {
                line.Update();
            }

            if (Physics.Raycast(m_From.position, (m_To.position - m_From.position).normalized, (m_To.position - m_From.position).magnitude, LayerMask.GetMask("Box"))) {
                GameProcess.Ins.GameOver();
            }
        }
    }

    private Transform _m_Trans;
    private Transform m_Trans {
        get { return _m_Trans ?? (_m_Trans = transform); }
    }
}
