/*
 * Appends lines to a UILabel log and adds 22 to its local Y per line, while clearing replaces the
 * text and adds 2093.
 */
using UnityEngine;

public class DebugMsg: MonoBehaviour
{
  public static DebugMsg C;
  UILabel txt;
  
  void Awake()
  {
    DebugCommon.Assert(C!=null,"static設定2つめ"+gameObject.name);
    C = this;
    txt = GetComponent<UILabel>();
    txt.text = "";
  }
  
  
  public void OnText(string input)
  {
    txt.text = txt.text + "\n" + input;
    transform.AddLocalPositionY(22);
  }

  public void OnTextClear(string input)
  {
    txt.text = input;
    transform.AddLocalPositionY(2093);
  }
}
