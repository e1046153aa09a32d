/*
 * Play button: with zero lives a press calls SetColonUseOffering and a click does nothing;
 * otherwise a click disables the collider, blocking repeats until re-enabled, and wipes to the
 * play scene.
 */
using UnityEngine ;

public class ButtonGoPlay : MonoBehaviour {
  SsSprite ss ;
  void Awake () {
    ss = GetComponent<SsSprite>() ;
  }
  void OnPress(bool input) {
    if (LifeSave.C.GetLife () == 0) {
      Dialog.C.SetColonUseOffering();
      return ;
    }
    if ( input ) {
      ss.AnimFrame = 0 ;
      ss.Play () ;
    }
  }
  void OnClick () {
    if (LifeSave.C.GetLife () == 0) {
      return ;
    }
    gameObject.GetComponent<BoxCollider> ().enabled = false ;
	  CameraWipeout.C.OnClose(SceneSelection.Play) ;
  }
  void OnEnable() {
    gameObject.GetComponent<BoxCollider> ().enabled = true ;
  }
}
