/*
 * Shows "<stat> +1" for 1.5 seconds through the static instance C; each new call cancels the
 * pending hide, so the popup stays up for 1.5 seconds after the latest call.
 */
using UnityEngine;

// 改造成功の「+1」表示
public class YellowDialog : MonoBehaviour
{
	public static YellowDialog C;
	public UILabel PlusLabel;

	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		gameObject.SetActive(false);
	}

	void Show(string status)
	{
		CancelInvoke("Hide");
		Dialog.C.Start();//確認ダイアログを閉じる
		gameObject.SetActive(true);
		PlusLabel.text = status + " +1";
		Invoke("Hide", 1.5f);
	}

	void Hide()
	{
		gameObject.SetActive(false);
	}

	public void SetBrakePlus1() { Show("Brake"); }
	public void SetSpeedPlus1() { Show("Speed"); }
	public void SetLuckPlus1() { Show("Luck"); }
}
