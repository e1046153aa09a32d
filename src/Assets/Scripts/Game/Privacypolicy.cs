/*
 * Opens the privacy policy page on click, using the English page when State.C.japanese is false.
 */
using UnityEngine;

public class Privacypolicy : MonoBehaviour {
  string url = "http://game-site.example/ja/contact-us/plizarypolicy/" ;
  void Start() {
    if (!State.C.japanese) {
      url = "http://game-site.example/en/contact-us/plizarypolicy/" ;
    }
  }
  void OnClick() {
    Application.OpenURL ( url );
  }
}
