/*
 * Cycles the text through one, two and three dots, moving one step each time m_CountDown elapses.
 * Since count starts at 1, the first text shown is two dots.
 */
using UnityEngine;
using NortaLix;

public class WaitText : MyBehavier {
	private int count = 1;
	private Countdown m_CountDown = new Countdown(0.4f);

	void Update () {
		if(m_CountDown.IfCountdownOverThenFlush){
			count ++;
			if(count > 3)
				count = 1;
			switch(count){
			case 1:
				m_Text.text = ".";
				break;
			case 2:
				m_Text.text = "..";
				break;
			case 3:
				m_Text.text = "...";
				break;
			}
		}
	}
}
