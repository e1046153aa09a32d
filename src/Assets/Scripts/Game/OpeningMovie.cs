/*
 * Registers itself as the static instance C; OnClick does nothing.
 */
using UnityEngine ;

public class OpeningMovie : MonoBehaviour {
  public static OpeningMovie C ;
  void Awake () {
    DebugCommon.Assert ( C != null ,  "static設定2つめ" + gameObject.name ) ;
    C = this ;
  }
  public void OnClick () {
  }
}
