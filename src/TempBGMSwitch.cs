/*
 * Cycles the background music across three objects on each click, in the order m_Gunnc, m_Style1,
 * m_Style2 and back to m_Gunnc.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class TempBGMSwitch : MyBehavier {
    [SerializeField]
    private GameObject m_Gunnc;
    [SerializeField]
    private GameObject m_Style2;
    [SerializeField]
    private GameObject m_Style1;

    /// <summary>
    /// Starts at 1, which assumes m_Gunnc is the one playing when the scene loads. Any value other
    /// than 1 or 2 takes the last branch.
    /// </summary>
    private int s_CurntMusic = 1;

    public void Click() {
        if (s_CurntMusic == 1) {
            // Each branch disables the current BGMManager before deactivating its object, and
            // activates the next object before enabling its manager.
            m_Gunnc.GetComponent<BGMManager>().enabled = false;
            m_Gunnc.SetActive(false);
            m_Style1.SetActive(true);
            m_Style1.GetComponent<BGMManager>().enabled = true;
            s_CurntMusic = 2;
        } else if (s_CurntMusic == 2) {
            m_Style1.GetComponent<BGMManager>().enabled = false;
            m_Style1.SetActive(false);
            m_Style2.SetActive(true);
            m_Style2.GetComponent<BGMManager>().enabled = true;
            s_CurntMusic = 3;
        } else {
            m_Style2.GetComponent<BGMManager>().enabled = false;
            m_Style2.SetActive(false);
            m_Gunnc.SetActive(true);
            m_Gunnc.GetComponent<BGMManager>().enabled = true;
            s_CurntMusic = 1;
        }
    }
}
