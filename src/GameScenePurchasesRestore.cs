/*
 * Runs the restore-purchases dialog. A click shows the panel with its wait indicator, starts the
 * restore and pushes the close action onto the back-key stack; the result later swaps the wait
 * indicator for a success or failure text. s_IsWait links the two steps, since the handler
 * subscribed in Start ignores results unless a request is open.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class GameScenePurchasesRestore : MyBehavier {
    private bool s_IsWait;

    [SerializeField]
    private GameObject m_PurchasesRestoredPanelRoot;
    [SerializeField]
    private GameObject m_PurchasesRestoredPanelText;
    [SerializeField]
    private GameObject m_PurchasesRestoredPanelWait;

    void Start()
    {
        IAPDemo.Ins.onTransactionsRestored += OnRestorePurchasesFinished;
    }

    void OnDestroy()
    {
        // Unsubscribing keeps the IAP object from calling back into this destroyed component.
        IAPDemo.Ins.onTransactionsRestored -= OnRestorePurchasesFinished;
    }

    public void RestorePurchasesClick()
    {
        ShowPurchasesRestoredPanelWithWait();
        // ClosePurchasesRestoredPanel clears this flag, so a result that arrives after the dialog
        // was closed does not reopen it.
        s_IsWait = true;
		SoomlaAndFacebook.Ins.RestorePurchasesButtonClick ();
        AndroidEscape.Ins.Push(ClosePurchasesRestoredPanel);
		ClickSound.ButtonClickPlay();
    }
 
	private void OnRestorePurchasesFinished(bool value)
    {
		Debug.Log("OnRestorePurchasesFinished");
        if (!s_IsWait)return;

        s_IsWait = false;
        if (value)
        {
            ShowPurchasesRestoredPanelWithText();
        }
        else
        {
            ShowPurchasesRestoredFailText();
        }
    }

    public void ClosePurchasesRestoredPanel()
    {
        s_IsWait = false;
        HidePurchasesRestoredPanel();
        // Pops the entry pushed by RestorePurchasesClick.
        AndroidEscape.Ins.Pop();
    }

    private void ShowPurchasesRestoredPanelWithText()
    {
        m_PurchasesRestoredPanelRoot.SetActive(true);
        m_PurchasesRestoredPanelText.SetActive(true);
        m_PurchasesRestoredPanelText.GetComponent<Text>().text = TextCenter.Ins.PurchasesRestored;
        
        m_PurchasesRestoredPanelWait.SetActive(false);
    }

    private void ShowPurchasesRestoredFailText()
    {
        m_PurchasesRestoredPanelRoot.SetActive(true);
        m_PurchasesRestoredPanelText.SetActive(true);
        m_PurchasesRestoredPanelText.GetComponent<Text>().text = TextCenter.Ins.Failed;

        m_PurchasesRestoredPanelWait.SetActive(false);
    }
    
    private void ShowPurchasesRestoredPanelWithWait()
    {
        m_PurchasesRestoredPanelRoot.SetActive(true);
        m_PurchasesRestoredPanelText.SetActive(false);
        m_PurchasesRestoredPanelWait.SetActive(true);
    }

    private void HidePurchasesRestoredPanel()
    {
        m_PurchasesRestoredPanelRoot.SetActive(false);
    }
}
