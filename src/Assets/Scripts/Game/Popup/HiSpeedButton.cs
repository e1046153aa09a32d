/*
 * Hi-speed switch, hidden below backer level 3; a click flips the saved flag and reruns Start to
 * redraw.
 */
using UnityEngine;

public class HiSpeedButton : MonoBehaviour {
  public UISprite bg ;
  void Awake () {
    if ( Save.C.GetBackerLevel () < 3 ) {
      gameObject.SetActive ( false ) ;
    }
  }
  void Start () {
    bg.spriteName = "switch_" + ( Save.C.GetHiSpeed () ? "on" : "off" ) ;
  }
  void OnClick() {
    Save.C.SetHiSpeedChange () ;
    Start () ;
  }
}
