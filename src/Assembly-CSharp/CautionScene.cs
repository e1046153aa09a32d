/*
 * Shows a payment notice in Japanese or English, opens the wipe on start, and on click closes it
 * with ResolutionChange, which lowers the resolution and then loads Title.
 */
using UnityEngine;

public class CautionScene : MonoBehaviour
{
	public UILabel Label1;
	public UILabel Label2;

	//初期化
	void Awake()
	{
		QualitySettings.vSyncCount = 1;
	}

	//開始
	void Start () 
	{
		State.C.OnTimeScaleSafe();
		CameraWipeout.C.OnOpen();
		// The saved ads-recovery flag refills lives to the cap here.
		if(Save.C.GetAdsRecoverLife())
		{
			LifeSave.C.SetLifeMax();
		}
		if(State.C.japanese)
		{
			Label1.text = "このアプリは無料でお楽しみいただけますが\n一部有料アイテムが含まれますのでご注意ください。";
			Label2.text = "未成年（20歳未満）のみんなは\n親にナイショでお金を使っちゃダメじゃよ!";
		}
		else
		{
			Label1.text = "Although you can enjoy this application for free,\nplease be aware that some items require payment.";
			Label2.text = "If you're still a whippersnapper (under 20 years old),\ndon't spend any money without telling your parents!";
			Label2.transform.ScaleX(18f);
		}
	}

	//OK押された
	void OnClick()
	{
		CameraWipeout.C.OnClose(SceneSelection.ResolutionChange);
	}
}
