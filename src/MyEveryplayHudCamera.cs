/*
 * Registers itself as the static Ins and starts hidden. Setting Enable shows or hides the Ins
 * GameObject, not necessarily this one.
 */
using UnityEngine;

public class MyEveryplayHudCamera : MonoBehaviour {
    public static MyEveryplayHudCamera Ins = null;
	
	void Awake () {
        Ins = this;
        Ins.gameObject.SetActive(false);
    }

	public bool Enable{
		set{
			if(value){
                Ins.gameObject.SetActive (true);
            }
			else{
                Ins.gameObject.SetActive (false);
            }
		}
	}
}
