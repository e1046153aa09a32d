/*
 * Debug button that steps the saved backer level through the DebugLevel captions and stores the
 * BackerName entry at the same index.
 */
using UnityEngine;
using MiniJSON;

public class KickStaterDebug : MonoBehaviour 
{
  public UISprite bg;
  public UILabel label;
  public string[] BackerName = new string[]{"Poo","佐藤","上野","サンプル工房","Beth","李","Wong","Frank","林","青山","青山","青山","青山","青山","青山"};
  public string[] DebugLevel = new string[]{"nomal ver","Kicklebel_1\nnigt mare switch","Kicklebel_2\ncheer banner","Kicklebel_3\nhi_speed switch","Kicklebel_4\nlow_speed switch","Kicklebel_5\n60colon 2000coin","Kicklebel_6\nrare_chara","Kicklebel_7\ngold_toto\ngacha_item x1.5","Kicklebel_8\nenemy_rareColor\n(実装キャンセル)","Kicklebel_9\nSecretArea\n神婆さんのみ実装(実装キャンセル)"};

  void Awake()
  {
		gameObject.SetActive(true);
  }
  
  void Start () 
  {
    // The stored level is used directly as an index into DebugLevel.
    label.text = DebugLevel[Save.C.GetBackerLevel()];
  }

  void OnClick()
  {
    int i = Save.C.GetBackerLevel()+1;
    // With ten captions, level 9 wraps back to 0, and BackerName needs at least as many entries as
    // DebugLevel.
    if(i == DebugLevel.Length) i = 0;

    Save.C.SetBackerLevel(i);
    Save.C.SetBackerName(BackerName[i]);
    label.text = DebugLevel[i];
  }
}
