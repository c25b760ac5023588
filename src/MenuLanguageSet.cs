/*
 * Fills every menu label from the current TextCenter.Ins strings and refreshes them whenever
 * TextCenter raises OnLanguageChange. Every serialized Text must be assigned, because
 * OnLanguageChange writes to each one without a null check.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class MenuLanguageSet : MyBehavier {
	[SerializeField]
	private Text m_Option;
	[SerializeField]
	private Text m_Sound;
	[SerializeField]
	private Text m_RestorePurchases;
	[SerializeField]
	private Text m_PurchasesRestored;
	[SerializeField]
	private Text m_RateUs;
	[SerializeField]
	private Text m_ConfigLanguageText;
	[SerializeField]
	private Text m_LanguagePanelText;
	[SerializeField]
	private Text m_MoreGamesText;
	[SerializeField]
	private Text m_AgainExitText;
	[SerializeField]
	private Text m_LoginText;
	[SerializeField]
	private Text m_ProModeText;
	[SerializeField]
	private Text m_DeadModeText;
	[SerializeField]
	private Text m_UnlockProModeText;
	[SerializeField]
	private Text m_UnlockDeadModeText;

	void Start () {
		// The current language is applied once before subscribing, so the labels are right even if
		// no change event ever fires.
		OnLanguageChange ();
		TextCenter.Ins.OnLanguageChange += OnLanguageChange;
	}

	void OnDestroy(){
		// Unsubscribing stops TextCenter from calling OnLanguageChange on this component's
		// destroyed Text fields after the object goes away.
		TextCenter.Ins.OnLanguageChange -= OnLanguageChange;
	}

	public void OnLanguageChange(){
		m_Option.text = TextCenter.Ins.Option;
		m_Sound.text = TextCenter.Ins.Sound;
		m_RestorePurchases.text = TextCenter.Ins.RestorePurchases;
		m_PurchasesRestored.text = TextCenter.Ins.PurchasesRestored;
		m_RateUs.text = TextCenter.Ins.RateUs;
		// The language panel title and the options entry both show the same Language string.
		m_LanguagePanelText.text = TextCenter.Ins.Language;
		m_ConfigLanguageText.text = TextCenter.Ins.Language;
		m_MoreGamesText.text = TextCenter.Ins.MoreGames;
		m_AgainExitText.text = TextCenter.Ins.AgainExit;
		m_LoginText.text = TextCenter.Ins.Login;
		m_ProModeText.text = TextCenter.Ins.ProMode;
		m_DeadModeText.text = TextCenter.Ins.DeadMode;
		m_UnlockProModeText.text = TextCenter.Ins.ToUnlockProMode;
		m_UnlockDeadModeText.text = TextCenter.Ins.ToUnlockDeadMode;
	}
}
