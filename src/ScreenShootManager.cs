/*
 * Captures the screen into a new texture through m_Camera with the ground hidden. Awake
 * deactivates the object, so it is active only during GetScreenShoot, which hides the ground,
 * renders, then restores both.
 */
using UnityEngine;

public class ScreenShootManager : NortaLix.MyBehavier {

	public static ScreenShootManager Ins  = null;

	Texture2D screenShoot;

	void Awake () {
		Ins = this;
		gameObject.SetActive(false);
	}

	void OnDestroy () {
		Ins = null;
	}

	public static Texture2D GetScreenShoot () {
		Ins.gameObject.SetActive(true);
		GroundManager.Ins.Hide();
		Texture2D _sc = Ins.InsGetScreenShoot();
		GroundManager.Ins.Show();
		Ins.gameObject.SetActive(false);
		return _sc;
	}
	
	public Texture2D InsGetScreenShoot () {
		RenderTexture tempRT = new RenderTexture(Screen.width, Screen.height, 0);
		m_Camera.targetTexture = tempRT;
		m_Camera.Render();
		RenderTexture.active = tempRT;

		// Create a new texture with the width and height of the screen
		Rect viewRect = new Rect(Vector2.zero, new Vector2(Screen.width, Screen.height));
		screenShoot = new Texture2D((int)viewRect.width, (int)viewRect.height, TextureFormat.RGB24, false);
		screenShoot.ReadPixels(viewRect, 0, 0);

		// Apply our changes to the texture
		screenShoot.Apply();
		// The camera target and active render texture are cleared before the temporary one is
		// destroyed.
		m_Camera.targetTexture = null;
		RenderTexture.active = null;
		Destroy(tempRT);
		return screenShoot;
	}
}
