/*
 * Holds shared session state and fixed tables under a singleton C: shop amounts and prices, boss
 * star thresholds, screen half-width, back-button scene names and transient flags. On start it
 * computes the half-width from the aspect ratio. When no backer level is saved, it builds an
 * address-to-level table, asks the Android activity for account addresses that come back through
 * JavaMessage, and one second later copies the best match into Save. It also removes sprite
 * animations by name prefix.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class State : MonoBehaviour
{
	public static State C;
	public int AndroidVer;
	public bool japanese;
	
	// デバッグ用
	public int DebugLoginbonus = 0;

	// Rensho新記録が出た
	public bool RenshoNewRecord = false;
	
	// ガチャ商品
	public readonly Dictionary<string, int> SHOP = new Dictionary<string, int>();
	public readonly string	COLON100	= "colon100";
	public readonly string	COLON5		= "colon5";
	public readonly string	COLON10		= "colon10";
	public readonly string	COLON25		= "colon25";
	public readonly string	COLON50		= "colon50";
	public readonly string	LIFEUP		= "lifeup";
	/// <summary>
	/// Suffix for price entries: SHOP["colon5"] is the amount 5 and SHOP["colon5_price"] its price
	/// 100; LIFEUP has only a price entry.
	/// </summary>
	public readonly string  PRICE		= "_price";
	public int LR_Width = 480;
	
	// Cameraのアスペクト比記録用
	public Rect CamerAspect;
	
	// SurvivalModeの残敵を記録する
	public int LeftSurvivalEnemy;
	
	
	// BackersMode------------------------
	private System.Collections.Generic.Dictionary<string, int> BackerLevel = new System.Collections.Generic.Dictionary<string, int>();	// Backer特典データベース
	private System.Collections.Generic.Dictionary<string, string> BackerName = new System.Collections.Generic.Dictionary<string, string>();	// 名前表示用データベース
	private System.Collections.Generic.List<string> email = new System.Collections.Generic.List<string>();	// 取得したgmailを保管する
	
	// shopBacktarget
	public string ShopBackButton = string.Empty;
	public string CompBookBackButton = string.Empty;
	public bool CompBookOpen;		// 図鑑ページ表示してるかどうか
	
	/// <summary>
	/// Indexed by area number 0..6; Save.BossShow_Stars compares an area's star total with this.
	/// </summary>
	public readonly int[] ONBOSS_SHOW = { 0, 10, 13, 15, 18, 1, 1};	// ボス出現星取得数
	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		
		// ガチャ設定
		SHOP.Add(COLON100,			100);
		// Dictionary.Add throws on a repeated key, so this setup must run only once per instance.
		SHOP.Add(COLON100 + PRICE,	1200);
		SHOP.Add(COLON5,			5);
		SHOP.Add(COLON5 + PRICE,	100);
		SHOP.Add(COLON10,			10);
		SHOP.Add(COLON10 + PRICE,	200);
		SHOP.Add(COLON25,			25);
		SHOP.Add(COLON25 + PRICE,	400);
		SHOP.Add(COLON50,			50);
		SHOP.Add(COLON50 + PRICE,	700);
		SHOP.Add(LIFEUP + PRICE,	500);
		
		if( Application.systemLanguage == SystemLanguage.Japanese )
		{
            japanese = true;
		}
   }
	
	void Start()
	{
		// 横幅取得
		GetWidth();
		
		// Backer特典を設定に使う名簿取得用ロジック
		if (Save.C.GetBackerLevel() < 1)
		{
			SetBacker();	// 特典取得用データベース作成処理
			GetGmail();		// gmail取得処理
			// Runs one second later, after any JavaMessage calls made in the meantime have filled
			// the address list.
			Invoke("BackerSelect", 1f);
		}
	}
   
	void OnApplicationQuit()
	{
		GoogleIAB.unbindService();
	}
	

	
	public void SetDatabaseEnemyDeletes()
	{
		while((DatabaseDelete("e")));
	}
	
	public void SetDatabasePlayerDeletes()
	{
		while((DatabaseDelete("p")));
	}
	
	private bool DatabaseDelete(string prefix)
	{
		foreach(SsAnimation anime in SsAssetDatabase.C.animeList)
		{
			// Matches the prefix followed by a digit, as "e12" does for prefix "e". The method
			// returns right after one removal instead of continuing over the changed list, and the
			// caller's while loop repeats until nothing matches.
			if(Regex.IsMatch(anime.name, "^" + prefix + "\\d"))
			{
				SsAssetDatabase.C.animeList.Remove(anime);
				return true;
			}
		}
		return false;
	}
	
	// Backerlevel----------------------------------------------------------------
	private void SetBacker()
	{
		// byId
		BackerLevel.Add("backer01@example.com", 8);
		BackerName.Add("backer01@example.com", "バッカー01");
		
		BackerLevel.Add("backer02@example.com", 7);
		BackerName.Add("backer02@example.com", "バッカー02");
		
		BackerLevel.Add("backer03@example.com", 6);
		BackerName.Add("backer03@example.com", "バッカー03");
		
		BackerLevel.Add("tester@example.com", 5);
		BackerName.Add("tester@example.com", "てすと");
		
		BackerLevel.Add("backer05@example.com", 2);
		BackerName.Add("backer05@example.com", "Backer 05");
		
		BackerLevel.Add("backer06@example.com", 2);
		BackerName.Add("backer06@example.com", "Backer 06");
		
		// The dictionary compares keys by exact case, so upper- and lowercase spellings need
		// separate entries.
		BackerLevel.Add("BACKER07@EXAMPLE.COM", 2);
		BackerName.Add("BACKER07@EXAMPLE.COM", "BACKER 07");

		// サブアドレス対策
		BackerLevel.Add("backer07@example.com", 2);
		BackerName.Add("backer07@example.com", "BACKER 07");

		BackerLevel.Add("backer09@example.com", 2);
		BackerName.Add("backer09@example.com", "Backer 09");

		BackerLevel.Add("backer10@mail.example", 3);
		BackerName.Add("backer10@mail.example", "BACKER-10");
		
		BackerLevel.Add("backer11@example.com", 5);
		BackerName.Add("backer11@example.com", "Backer 11");
		
		BackerLevel.Add("backer12@example.com", 7);	
		BackerName.Add("backer12@example.com", "Backer 12");

		BackerLevel.Add("backer13@example.com", 7);	
		BackerName.Add("backer13@example.com", "Backer 13");
		
		BackerLevel.Add("backer14@example.com", 7);	
		BackerName.Add("backer14@example.com", "Backer 14");
		
		BackerLevel.Add("backer15@example.com", 7);	
		BackerName.Add("backer15@example.com", "BACKER 15");
		
		BackerLevel.Add("backer16@example.com", 7);	
		BackerName.Add("backer16@example.com", "Backer 16");
	}

	private void GetGmail()
	{
		using AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		using AndroidJavaObject activity = jo.GetStatic<AndroidJavaObject>("currentActivity");
		activity.Call("hoge");
	}
	// JavaMessageはJavaのActivityスクリプトからStateオブジェクトのメソッドを叩くためのメソッド
	public void JavaMessage(string message)
	{
		// 引数のメッセージは取得したアカウントのメールアドレスが入ってる
		email.Add(message);
	}


	private void BackerSelect()
	{
		// 名簿に登録されてるアドレスだったらフラグを立てる
		foreach(string mail in email)
		{
			// Only a level above the saved one replaces it, so when several addresses match, the
			// highest level and its name win.
			if(BackerLevel.ContainsKey(mail) && BackerLevel[mail] > (Save.C.GetBackerLevel()) )
			{
				Save.C.SetBackerLevel( BackerLevel[ mail ] );
				Save.C.SetBackerName(BackerName[mail]);
			}
		}
	}
	// //Backerlevel----------------------------------------------------------------


	private bool areaclear;
	public void SetAreaClear()
	{
		areaclear = true;
	}
	public void SetAreaNotClear()
	{
		areaclear = false;
	}
	public bool GetAreaClear()
	{
		return areaclear;
	}
	
	public void OnTimeScaleSafe()
	{
		// Forces the scale into 1..1.5, which also undoes the 0.4 slow motion set by Save.
		if( Time.timeScale < 1f )
		{
			Time.timeScale = 1f;		
		}
		
		if( Time.timeScale > 1.5f )
		{
			Time.timeScale = 1.5f;
		}
	}
	
	private void GetWidth()
	{
		float aspect = (float)Screen.width / (float)Screen.height;
		
		if(aspect < 1.5f)
		{
			aspect = 1.5f;
		}
		if(aspect > 1.775f)
		{
			aspect = 1.775f;
		}
		
		// The aspect is clamped to 1.5..1.775 first: a 4:3 screen gives 640*1.5/2 = 480, and a
		// 16:9 screen (1.777) clamps to 1.775 and gives 568.
		LR_Width = (int)(640f * aspect / 2f);
	}
	// 無限洞窟リセット	
	public void SurvivalReset()
	{
		LeftSurvivalEnemy = 0;
	}
   
	public void ShopRequestScene()
	{
		// Stores the current scene name in ShopBackButton for the shop's back button.
		ShopBackButton = Application.loadedLevelName;
	}
	
	public void CompBookRequestScene()
	{
		CompBookBackButton = Application.loadedLevelName;
	}
}
