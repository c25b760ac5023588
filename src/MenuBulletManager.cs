/*
 * Shows the logo for logoTime seconds, then the menu, and after that fires a menu gun each time
 * m_Countdown elapses. Awake resets timeScale to 1 so that Time.deltaTime can advance the logo
 * timer.
 */
using UnityEngine;
using NortaLix;

public class MenuBulletManager : MyBehavier {
	public GameObject logoObject;
	public GameObject menuObject;
	private float logoTime = 2f;
	private float currentTime;
	private Countdown m_Countdown = new Countdown(2f, 2f);

	void Awake () {
		Time.timeScale = 1;
		currentTime = 0f;
		logoObject.SetActive(true);
		menuObject.SetActive(false);
	}


	void Start(){
		// When hasInit is already true, the logo is skipped by starting the timer at logoTime.
		if(MyUmengManager.hasInit){
			currentTime = logoTime;
			logoObject.SetActive(false);
			menuObject.SetActive(true);
		}
	}
	
	void Update () {
		currentTime += Time.deltaTime;
		if (currentTime >= logoTime) {
			logoObject.SetActive (false);
			menuObject.SetActive (true);

			if(m_Countdown.IfCountdownOverThenFlush){
				GunRoot.Ins.MenuGunFire(Random.Range(0,4));
			}
		}
		
	}
}
