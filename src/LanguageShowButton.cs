/*
 * Every frame, labels m_Text with the language stored in Archive.Language, cast to SystemLanguage.
 * Chinese and ChineseSimplified share one label, and both Chinese variants get Chinese-script
 * names while the others get English names.
 */
using UnityEngine;
using NortaLix;

public class LanguageShowButton : MyBehavier {
	void Update(){
		SystemLanguage language = (SystemLanguage)Archive.Language;
		switch(language){
		case SystemLanguage.ChineseSimplified:
		case SystemLanguage.Chinese:
			m_Text.text = "简体中文";
			break;
			
		case SystemLanguage.ChineseTraditional:
			m_Text.text = "繁体中文";
			break;
			
		case SystemLanguage.Japanese:
			m_Text.text = "Japanese";
			break;
			
		case SystemLanguage.French:
			m_Text.text = "French";
			break;
			
		case SystemLanguage.German:
			m_Text.text = "German";
			break;
			
		case SystemLanguage.Korean:
			m_Text.text = "Korean";
			break;
			
		case SystemLanguage.Italian:
			m_Text.text = "Italian";
			break;
			
		case SystemLanguage.Russian:
			m_Text.text = "Russian";
			break;
			
		case SystemLanguage.Portuguese:
			m_Text.text = "Portuguese";
			break;
			
		case SystemLanguage.Spanish:
			m_Text.text = "Spanish";
			break;
		// Any language not listed above, including an unset or unsupported value, is shown as
		// English.
		default:
			m_Text.text = "English";
			break;
		}
	}
}
