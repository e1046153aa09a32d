/*
 * Shows the saved best winning streak each time the screen is enabled and, at Start, opens the
 * camera wipe and localizes the label and title sprite.
 */
using UnityEngine;

public class MaxCombo : MonoBehaviour {
  public static MaxCombo C ;
  public UILabel combo ;
  public UISprite rensho_1 ;
  public UILabel Label ;
  public UISprite option_record_title;
  void Awake () {
    DebugCommon.Assert ( C != null ,  "static設定2つめ" + gameObject.name ) ;
    C = this ;
  }
  void OnEnable () {
    int comboMax = Save.C.GetComboMax();
    // Streaks of 0 or 1 hide the badge and leave the old combo text; a streak of 5 shows "5" with
    // sprite rensho_ plus GetAwesomeNum(5).
    if (comboMax <= 1) {
      rensho_1.gameObject.SetActive (false) ;
      return ;
    }
    rensho_1.gameObject.SetActive (true) ;
    combo.text = comboMax.ToString () ;
    rensho_1.spriteName = "rensho_" + Save.C.GetAwesomeNum( comboMax );
  } 
  void Start() {
    CameraWipeout.C.OnOpen () ;
    if ( State.C.japanese == false ) {
      Label.text = "Consecutive Wins" ;
      Label.transform.ScaleSet(40, 40) ;
      Label.transform.LocalPosition(-203, -158) ;
      option_record_title.spriteName = "option_record_title_eng";
      option_record_title.MakePixelPerfect();
    } else {
      Label.text = "連勝" ;
    }
  }
  void OnBack() {
	  Loading.C.OnOption () ;
  }
}
