/*
 * Puts the Android QR-code sprite on the serialized image once, in Awake.
 */
using UnityEngine;
using NortaLix;
using UnityEngine.UI;

public class QRCode : MyBehavier {

	[SerializeField]
	private Image m_QRCodeImage;

	[SerializeField]
	private Sprite m_AndroidQRCode;

	void Awake () {
		m_QRCodeImage.sprite = m_AndroidQRCode;
	}
}
