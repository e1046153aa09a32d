/*
 * Complete-book button: on each enable its SsSprite plays the home animation if the character tab
 * is new, else holds the get animation paused at frame 0; ShowNew is public.
 */
using UnityEngine ;

public class ButtonCompleteBook : MonoBehaviour {
  public static ButtonCompleteBook C ;
  SsSprite sp ;
  void Awake () {
    DebugCommon.Assert ( C != null , "static設定2つめ" + gameObject.name ) ;
    C = this ;
    sp = GetComponent< SsSprite >() ;
  }

  void OnEnable () {
    if ( Save.C.GetCharaTabNew () ) {
      ShowNew ();
    } else {
      HideNew () ;
    }
  }
  void HideNew() {
    sp.Animation = SsAssetDatabase.C.GetAnime( "compbook_button_get_anime_1_ssa" ) ;
    sp.Pause () ;
    sp.AnimFrame = 0 ;
  }
  public void ShowNew() {
    sp.Animation = SsAssetDatabase.C.GetAnime( "compbook_button_home_anime_1_ssa" ) ;
    sp.Play () ;
  }
}
