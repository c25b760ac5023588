/*
 * A card image that is shown with an animator trigger and hidden by disabling the image.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class ToyPanelCard:MyBehavier {
	[SerializeField]Sprite[] m_SpriteArray;
	public void Show() {
		m_Image.enabled=true;
		m_Animator.SetTrigger("CardShow");
	}
	
	public void Hide() {
		m_Image.enabled=false;
	}
	
	public void SetSprite(int index) {
		// The index must be within m_SpriteArray.
		m_Image.sprite=m_SpriteArray[index];
	}
}
