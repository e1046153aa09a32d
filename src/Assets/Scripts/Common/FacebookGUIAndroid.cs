/*
 * Builds a share-page address from the game's site URL and a message in Japanese or English, opens
 * it with Application.OpenURL and counts the SNS prize; Twitter sharing also goes through Post.
 */
using UnityEngine;
using Prime31;

public class FacebookGUIAndroid : MonoBehaviourGUI {
	public static FacebookGUIAndroid C;
	public int SNSpic;	// クリアしたエリア
	public readonly string URL = "http://game-site.example/";

	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
	}

	public void SetFaceBookPictuerNo()
	{
		SNSpic = Save.C.GetAreaNo();
	}

	public void OnFaceBookPost()
	{
		Post("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString(URL) + "&quote=");
	}

	public void OnFaceBookPostLifeUp()
	{
		OnFaceBookPost();
		LifeSave.C.SetSNSPostFlg();
	}

	//投稿文をつけて共有アドレスを開く
	public void Post(string address)
	{
		// The area line is added only when SNSpic is above 0, so after SetFaceBookPictuerNo stored
		// an area; 3 gives "Area 3 cleared!".
		string message = State.C.japanese ?
			(SNSpic > 0 ? "エリア" + SNSpic + "クリア!\n" : string.Empty) + "うんちのプライドをかけたチキンレース PooPride #PooPride" :
			(SNSpic > 0 ? "Area " + SNSpic + " cleared!\n" : string.Empty) + "The chicken race for the pride of poo: PooPride #PooPride";
		Application.OpenURL(address + System.Uri.EscapeDataString(message));
		Prize.C.SetPrizeCounter(PrizeFlg.SNS_FRIEND);
	}
}
