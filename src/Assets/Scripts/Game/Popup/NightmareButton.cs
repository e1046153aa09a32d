/*
 * Nightmare switch, hidden at backer level 0; a click flips the saved flag and reruns Start to
 * redraw.
 */
using UnityEngine;

public class NightmareButton : MonoBehaviour {
  public UISprite bg ;
  void Awake () {
    if ( Save.C.GetBackerLevel () == 0 ) {
      gameObject.SetActive ( false ) ;
    }
  }
  void Start () {
    bg.spriteName = "switch_" + ( Save.C.GetNightmare () ? "on" : "off" ) ;
  }
  void OnClick() {
    Save.C.SetNightmareChange () ;
    Start () ;
  }
}
