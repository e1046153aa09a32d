/*
 * Enables this object's BoxCollider at Start; BoxTrue and BoxFalse turn it on or off.
 */
using UnityEngine ;

public class Area : MonoBehaviour {
  void Start () {
    GetComponent < BoxCollider > ().enabled = true ;
  }
  void BoxTrue() {
    GetComponent < BoxCollider > ().enabled = true ;
  }
  void BoxFalse() {
    GetComponent < BoxCollider > ().enabled = false ;
  }
}
