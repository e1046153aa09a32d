/*
 * On press-down, plays a tap alert sound only while PanelSpriteStudio.C.haikeiTap is true.
 */
using UnityEngine;

public class HaikeiTap : MonoBehaviour {
	public PlayerEnemy p;

	void OnPress(bool input){
		if (PanelSpriteStudio.C.haikeiTap == false) {
		} else {
			if (input == true) {
				SE.C.SEtap_alert2.Play();
			}
		}
	}
}
