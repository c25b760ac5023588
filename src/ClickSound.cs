/*
 * Scene singleton that plays the button-click or gift sound, but only while Archive.Voice is on.
 * The static entry points do nothing when no instance exists, since Awake sets Ins and OnDestroy
 * clears it.
 */
using UnityEngine;
using NortaLix;

public class ClickSound : MyBehavier {
	public static ClickSound Ins = null;
	[SerializeField]
	private AudioSource m_GiftSource=null;

	private void Awake () {
		Ins = this;
	}
	private void OnDestroy () {
		Ins = null;
	}

	public static void ButtonClickPlay () {
		if (Ins != null) {
			Ins.InsButtonClickPlay ();
		}
	}
	public static void GiftClickPlay () {
		if (Ins != null) {
			Ins.InsGiftClickPlay ();
		}
	}

	public void InsButtonClickPlay () {
		if (Archive.Voice) {
			m_AudioSource.Play ();
		}
	}
	public void InsGiftClickPlay () {
		if (Archive.Voice) {
			m_GiftSource.Play ();
		}
	}
}
