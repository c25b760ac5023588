/*
 * Keeps the coin-continue button in step with the player's coins each frame. When Archive.Coin
 * reaches the price, it enables the button, gives both target images their normal colours and
 * deactivates m_ToIapButton. When coins fall below the price, it does the reverse. The price is
 * min(CoinRebornCount, 5) × 40, the same formula ContinueCanvas shows and charges. The properties
 * at the end look up components on this GameObject lazily.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinRebornButton : MonoBehaviour {

    [SerializeField]
    private Color[] m_NormalColor;
    [SerializeField]
    private Color[] m_NoUseColor;
    [SerializeField]
    private Image[] m_Target;

    [SerializeField]
    private GameObject m_ToIapButton;

    void Update() {
        // Each branch also tests the button's current state, so colours and SetActive change only
        // on a transition, not every frame. Prices: CoinRebornCount 0 costs 0, 2 costs 80, and 7
        // is capped at 5, costing 200.
        if (Archive.Coin >= Mathf.Min(Archive.CoinRebornCount, 5) * 40 && !m_Button.interactable) {
            m_Button.interactable = true;
            // Target 0 takes colour 0 and target 1 takes colour 1, so all three arrays need at
            // least two entries.
            m_Target[0].color = m_NormalColor[0];
            m_Target[1].color = m_NormalColor[1];

            m_ToIapButton.SetActive(false);
        }
        else if (Archive.Coin < Mathf.Min(Archive.CoinRebornCount, 5) * 40 && m_Button.interactable) {
            m_Button.interactable = false;
            m_Target[0].color = m_NoUseColor[0];
            m_Target[1].color = m_NoUseColor[1];

            m_ToIapButton.SetActive(true);
        }
    }


    private Transform _m_Transform;
    private Transform m_Transform {
        get { return _m_Transform ?? (_m_Transform = transform); }
    }
    private BoxCollider _m_BoxCollider;
    private BoxCollider m_BoxCollider {
        get { return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); }
    }
    private Rigidbody _m_Rigidbody;
    private Rigidbody m_Rigidbody {
        get { return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); }
    }
    private MeshRenderer _m_MeshRenderer;
    private MeshRenderer m_MeshRenderer {
        get { return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); }
    }
    private ParticleSystem _m_ParticleSystem;
    private ParticleSystem m_ParticleSystem {
        get { return _m_ParticleSystem ?? (_m_ParticleSystem = GetComponent<ParticleSystem>()); }
    }
    private ParticleSystemRenderer _m_ParticleSystemRenderer;
    private ParticleSystemRenderer m_ParticleSystemRenderer {
        get { return _m_ParticleSystemRenderer ?? (_m_ParticleSystemRenderer = GetComponent<ParticleSystemRenderer>()); }
    }
    private RectTransform _m_RectTransform;
    private RectTransform m_RectTransform {
        get { return _m_RectTransform ?? (_m_RectTransform = GetComponent<RectTransform>()); }
    }
    private Image _m_Image;
    private Image m_Image {
        get { return _m_Image ?? (_m_Image = GetComponent<Image>()); }
    }
    private Text _m_Text;
    private Text m_Text {
        get { return _m_Text ?? (_m_Text = GetComponent<Text>()); }
    }
    private Button _m_Button;
    /// <summary>
    /// This is the Button on this same GameObject, whose interactable flag Update reads and flips.
    /// </summary>
    private Button m_Button {
        get { return _m_Button ?? (_m_Button = GetComponent<Button>()); }
    }
}
