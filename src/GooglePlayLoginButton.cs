/*
 * Hides the button's parent if the social local user is already authenticated at Awake, or once
 * Click's authentication callback reports success; on failure it stays shown.
 */
using UnityEngine;
public class GooglePlayLoginButton : MonoBehaviour {
	private void Awake(){
        if (UnityEngine.Social.localUser.authenticated)
            transform.parent.gameObject.SetActive(false);
	}

	public void Click(){
        ClickSound.ButtonClickPlay();
        UnityEngine.Social.localUser.Authenticate ((bool success) => {
				if(success)
					transform.parent.gameObject.SetActive(false);
				Debug.Log("*** GameStart HandleAuthenticated: success = " + success);
			
		});
	}
}
