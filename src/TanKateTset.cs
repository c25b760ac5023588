/*
 * Spins every listed TanKate's child about z at 48 degrees per second (160 × 0.3), with x and y
 * kept at zero.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class TanKateTset : MonoBehaviour
{
    [SerializeField]
    TanKate[] m_TanKateArray;
    float s_CurntAngle;
    float m_Speed = 160f;

    // Update is called once per frame
    void Update()
    {
        s_CurntAngle += m_Speed * Time.deltaTime * 0.3f;
        foreach (var item in m_TanKateArray)
        {
            item.ChildEulerAngles = Vector3.zero.SetZ(s_CurntAngle);
        }
    }
}
