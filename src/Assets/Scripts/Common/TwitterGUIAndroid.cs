/*
 * Opens Twitter's tweet page through FacebookGUIAndroid.Post, so it needs that component's static
 * instance and shares its message, URL and prize count.
 */
using UnityEngine;
using Prime31;

public class TwitterGUIAndroid : MonoBehaviourGUI {
	public static TwitterGUIAndroid C;

	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
	}

	public void Show()
	{
		FacebookGUIAndroid.C.Post("https://twitter.com/intent/tweet?url=" + System.Uri.EscapeDataString(FacebookGUIAndroid.C.URL) + "&text=");
	}

	public void ShowLifeUpFlg()
	{
		Show();
		LifeSave.C.SetSNSPostFlg();
	}
}
