/*
 * Drives the options menu. Each panel it opens pushes its close method onto AndroidEscape.Ins, and
 * each close pops it, so the two must stay paired. Restoring purchases shows a waiting panel, asks
 * SoomlaAndFacebook.Ins to restore, and shows the outcome when IAPDemo.Ins raises
 * onTransactionsRestored. s_IsWait links these steps, so only a result for a pending request
 * changes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class OptionUi : MyBehavier {
	[SerializeField]
	private GameObject m_OptionPanelRoot;
	[SerializeField]
	private GameObject m_PurchasesRestoredPanelRoot;
	[SerializeField]
    private GameObject m_PurchasesRestoredPanelText;
	[SerializeField]
	private GameObject m_PurchasesRestoredPanelWait;
	[SerializeField]
	private GameObject m_LanguagePanel;
	[SerializeField]
	private GameObject m_ContactUsRoot;

	/// <summary>
	/// True only between RestorePurchasesClick and either the first restore result or the closing
	/// of the panel.
	/// </summary>
	private bool s_IsWait;


	void Start () {
		IAPDemo.Ins.onTransactionsRestored += OnRestorePurchasesFinished;
	}

	void OnDestroy(){
		IAPDemo.Ins.onTransactionsRestored -= OnRestorePurchasesFinished;
	}

	public void OptionButtonClick(){
		m_OptionPanelRoot.SetActive (true);
        AndroidEscape.Ins.Push(CloseButtonClick);
        ClickSound.ButtonClickPlay ();
	}

	public void CloseButtonClick(){
		m_OptionPanelRoot.SetActive (false);
        ClickSound.ButtonClickPlay ();
        AndroidEscape.Ins.Pop();
	}

	public void RestorePurchasesClick(){
		ClickSound.ButtonClickPlay ();
		ShowPurchasesRestoredPanelWithWait ();
		// The flag is set before the restore call, so a result raised during that call is still
		// shown.
		s_IsWait = true;
		SoomlaAndFacebook.Ins.RestorePurchasesButtonClick ();
		AndroidEscape.Ins.Push(ClosePurchasesRestoredPanel);
	}

	public void RateUsClick(){
		ClickSound.ButtonClickPlay ();
		UniRate.Instance.RateIfNetworkAvailable ();
	}


	

	private void OnRestorePurchasesFinished(bool value){
		Debug.Log ("OnRestorePurchasesFinished");
		// A result that arrives after the panel was closed, or a second result for the same
		// request, is ignored.
		if (!s_IsWait)
			return;
		s_IsWait = false;
		if (value == true) {
			ShowPurchasesRestoredPanelWithText();
		} else {
			ShowPurchasesRestoredFailText();
		}
	}
	
	public void ClosePurchasesRestoredPanel(){
		s_IsWait = false;
		HidePurchasesRestoredPanel ();
        AndroidEscape.Ins.Pop();
	}

	public void ShowLanguagePanel(){
        m_LanguagePanel.SetActive(true);
        // LanguagePanel.Hide pops this entry itself, so this class does not pop it.
        AndroidEscape.Ins.Push(m_LanguagePanel.GetComponent<LanguagePanel>().Hide);
        ClickSound.ButtonClickPlay ();
    }

	public void ContactUs(){
		m_ContactUsRoot.SetActive (true);
		AndroidEscape.Ins.Push(HideContactUs);

		ClickSound.ButtonClickPlay ();
	}
	
	public void HideContactUs(){
		m_ContactUsRoot.SetActive (false);
		AndroidEscape.Ins.Pop ();
	}

	private void ShowPurchasesRestoredPanelWithText(){
		m_PurchasesRestoredPanelRoot.SetActive (true);
		m_PurchasesRestoredPanelText.SetActive (true);
		m_PurchasesRestoredPanelText.GetComponent<Text> ().text = TextCenter.Ins.PurchasesRestored;
		m_PurchasesRestoredPanelWait.SetActive (false);
	}
	
	private void ShowPurchasesRestoredFailText(){
		m_PurchasesRestoredPanelRoot.SetActive (true);
		m_PurchasesRestoredPanelText.SetActive (true);
		// On failure, the same text slot shows TextCenter's Failed string and the wait indicator
		// is hidden.
		m_PurchasesRestoredPanelText.GetComponent<Text> ().text = TextCenter.Ins.Failed;
		m_PurchasesRestoredPanelWait.SetActive (false);
	}

	private void ShowPurchasesRestoredPanelWithWait(){
		m_PurchasesRestoredPanelRoot.SetActive (true);
		m_PurchasesRestoredPanelText.SetActive (false);
		m_PurchasesRestoredPanelWait.SetActive (true);
	}

	private void HidePurchasesRestoredPanel(){
		m_PurchasesRestoredPanelRoot.SetActive (false);
	}
}
