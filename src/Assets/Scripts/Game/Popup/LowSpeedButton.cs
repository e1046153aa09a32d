/*
 * Low-speed switch, hidden below backer level 4; a click flips the saved flag and reruns Start to
 * redraw.
 */
using UnityEngine;

public class LowSpeedButton : MonoBehaviour {
  public UISprite bg ;
  void Awake () {
    if ( Save.C.GetBackerLevel () < 4 ) {
      gameObject.SetActive ( false ) ;
    }
  }
  void Start () {
    bg.spriteName = "switch_" + ( Save.C.GetLowSpeed () ? "on" : "off" ) ;
  }
  void OnClick() {
    Save.C.SetLowSpeedChange () ;
    Start () ;
  }
}
