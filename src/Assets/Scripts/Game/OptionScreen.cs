/*
 * At Start, shows NEW from the prize tab flag, opens the wipe and requests the book scene; buttons
 * open leaderboard, Facebook or Twitter.
 */
using UnityEngine ;
using UnionAssets.FLE ;
using UnionAssets.FLE.iOS.GameKit ;


public class OptionScreen : MonoBehaviour {
public GameObject NEW ;
  void Start () {
    NEW.SetActive ( Prize.C.GetPrizeTabNew () ) ;
	  CameraWipeout.C.OnOpen () ;
    State.C.CompBookRequestScene() ;
  }

  public void OnRanking () {
    GPlayService.C.ShowLBord () ;
  }

  public void OnFacebook () {
    FacebookGUIAndroid.C.OnFaceBookPost();
  }

  public void OnTwitter () {
    TwitterGUIAndroid.C.Show();
  }

}
