/*
 * Hides the recording switch and saves it off unless Everyplay supports the device and recording;
 * clicks flip the saved flag and redraw the sprite.
 */
using UnityEngine ;

public class EveryPlayRec : MonoBehaviour {
  public UISprite bg ;
  void Awake () {
    // Set off first, so either early return leaves recording disabled.
    Save.C.SetVideoRecSwitch ( false ) ;
    gameObject.SetActive ( false ) ;
    Everyplay.SetDisableSingleCoreDevices ( true ) ;
    if ( Everyplay.IsSupported ( ) == false ) {
      return ;
    }
    if ( Everyplay.IsRecordingSupported ( ) == false ) {
      return ;
    }
    Everyplay.SetLowMemoryDevice ( true ) ;
    Save.C.SetVideoRecSwitch ( true ) ;
    gameObject.SetActive ( true ) ;
  }
  void Switchs() {
    bg.spriteName = "switch_" + ( Save.C.GetVideoRecSwitch () ? "on" : "off" ) ;
  }
  void OnClick() {
    Save.C.SetVideoRecSwitch ( !Save.C.GetVideoRecSwitch () ) ;
    Switchs () ;
  }
}
