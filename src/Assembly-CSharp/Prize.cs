using UnityEngine;
using System.Collections.Generic;

public class Prize : MonoBehaviour 
{
	public static Prize C;
	private Dictionary<PrizeFlg,int> dic = new Dictionary<PrizeFlg,int>();
	private Dictionary<PrizeFlg,string> dicGoogleA = new Dictionary<PrizeFlg,string>();
	private readonly string PrizeTab = "prizetab";

	//初期化
	void Awake () 
	{
		DebugCommon.Assert (C != null, "static設定2つめ" + gameObject.name);
		C = this;
		dic.Add(PrizeFlg.FIRST_SHOP , 1);
		dic.Add(PrizeFlg.AREA1_CLEAR , 1);
		dic.Add(PrizeFlg.WIN_COUNT1 , 1);
		dic.Add(PrizeFlg.PRIDESTAR_COMPLETE , 99);
		dic.Add(PrizeFlg.FIRST_CUSTOM , 1);
		dic.Add(PrizeFlg.FIRST_STREAK , 2);
		dic.Add(PrizeFlg.SURVIVAL_CLEAR , 1);
		dic.Add(PrizeFlg.FIRST_GIRIGIRI , 1);
		dic.Add(PrizeFlg.DEADHEAT_TOTAL50 , 50);
		dic.Add(PrizeFlg.SNS_FRIEND , 1);
		dic.Add(PrizeFlg.CRAZY_TOTAL25 , 25);
		dic.Add(PrizeFlg.WIN_COUNT5 , 5);
		dic.Add(PrizeFlg.WIN_COUNT10 , 10);
		dic.Add(PrizeFlg.GIRIGIRI_TOTAL10 , 10);
		dic.Add(PrizeFlg.LOOSE_TOTAL50 , 50);
		dic.Add(PrizeFlg.EVOLUTION_MASTER , 1);
		dic.Add(PrizeFlg.DRAW_TOTAL10 , 10);
		dic.Add(PrizeFlg.S_RANK , 1);
#if UNITY_ANDROID
		dicGoogleA.Add(PrizeFlg.FIRST_SHOP , "ACHIEVEMENT_ID_FIRST_SHOP");
		dicGoogleA.Add(PrizeFlg.AREA1_CLEAR , "ACHIEVEMENT_ID_AREA1_CLEAR");
		dicGoogleA.Add(PrizeFlg.WIN_COUNT1 , "ACHIEVEMENT_ID_WIN_COUNT1");
		dicGoogleA.Add(PrizeFlg.PRIDESTAR_COMPLETE , "ACHIEVEMENT_ID_PRIDESTAR_COMPLETE");
		dicGoogleA.Add(PrizeFlg.FIRST_CUSTOM , "ACHIEVEMENT_ID_FIRST_CUSTOM");
		dicGoogleA.Add(PrizeFlg.FIRST_STREAK , "ACHIEVEMENT_ID_FIRST_STREAK");
		dicGoogleA.Add(PrizeFlg.SURVIVAL_CLEAR , "ACHIEVEMENT_ID_SURVIVAL_CLEAR");
		dicGoogleA.Add(PrizeFlg.FIRST_GIRIGIRI , "ACHIEVEMENT_ID_FIRST_GIRIGIRI");
		dicGoogleA.Add(PrizeFlg.DEADHEAT_TOTAL50 , "ACHIEVEMENT_ID_DEADHEAT_TOTAL50");
		dicGoogleA.Add(PrizeFlg.SNS_FRIEND , "ACHIEVEMENT_ID_SNS_FRIEND");
		dicGoogleA.Add(PrizeFlg.CRAZY_TOTAL25 , "ACHIEVEMENT_ID_CRAZY_TOTAL25");
		dicGoogleA.Add(PrizeFlg.WIN_COUNT5 , "ACHIEVEMENT_ID_WIN_COUNT5");
		dicGoogleA.Add(PrizeFlg.WIN_COUNT10 , "ACHIEVEMENT_ID_WIN_COUNT10");
		dicGoogleA.Add(PrizeFlg.GIRIGIRI_TOTAL10 , "ACHIEVEMENT_ID_GIRIGIRI_TOTAL10");
		dicGoogleA.Add(PrizeFlg.LOOSE_TOTAL50 , "ACHIEVEMENT_ID_LOOSE_TOTAL50");
		dicGoogleA.Add(PrizeFlg.EVOLUTION_MASTER , "ACHIEVEMENT_ID_EVOLUTION_MASTER");
		dicGoogleA.Add(PrizeFlg.DRAW_TOTAL10 , "ACHIEVEMENT_ID_DRAW_TOTAL10");
		dicGoogleA.Add(PrizeFlg.S_RANK , "ACHIEVEMENT_ID_S_RANK");
#endif
	}

	//称号獲得済みか
	public bool GetPrize( PrizeFlg name )
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncBool(name.ToString() + "Book" , false);
	}

	//称号獲得済み
	public void Show( PrizeFlg name )
	{
		if(ZMonoSingleton<ZDatabase>.instance.ReadEncBool(name.ToString() + "Show" , false))
		{
			PrizeGet.C.Show(name);
			ZMonoSingleton<ZDatabase>.instance.WriteEnc(name.ToString() + "Show" , false);
		}
	}

	//実績解除カプセルカウント
	public void SetPrizeCounter( PrizeFlg name , int plus = 1 )
	{
		int total;

		total = ZMonoSingleton<ZDatabase>.instance.ReadEncInt(name.ToString() , 0);
		total += plus;
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(name.ToString() , total);
		#region 図鑑に取得済みかどうか

		if(ZMonoSingleton<ZDatabase>.instance.ReadEncBool(name.ToString() + "Book" , false))
		{
			return;
		}

		#endregion
		if(total == dic[name])
		{
			SetPrizeNew(name , true);
			SetPrizeTabNew(true);
			ZMonoSingleton<ZDatabase>.instance.WriteEnc(name.ToString() + "Show" , true);
			ZMonoSingleton<ZDatabase>.instance.WriteEnc(name.ToString() + "Book" , true);
			#if UNITY_ANDROID
			ReportProgress(name);
			#endif
		}
	}

	void ReportProgress( PrizeFlg name )
	{
		#if UNITY_ANDROID
		// Social.ReportProgress takes values from 0.0 to 100.0:
		//        0.0 means no progress so far.
		//      100.0 means the achievement has been unlocked.
		// values between give back an achievement in progress.
		Social.ReportProgress(dicGoogleA[name], 100.0f, (bool success) => {
		});
		#endif
	}

	public void SetGoogleAchievementsRetry()
	{
		#if UNITY_ANDROID
		foreach(KeyValuePair<PrizeFlg, string> pair in dicGoogleA) {
			if(GetPrize(pair.Key))
			{
			ReportProgress(pair.Key);
			}
		}
		#endif
	}

	public void ResetWin5_10Count()
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(PrizeFlg.FIRST_STREAK.ToString() , 0);
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(PrizeFlg.WIN_COUNT5.ToString() , 0);
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(PrizeFlg.WIN_COUNT10.ToString() , 0);
	}

	public bool GetPrizeNew(PrizeFlg name)
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncBool(name.ToString() + "New" , false);
	}

	public void SetPrizeNew(PrizeFlg name , bool input)
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(name.ToString() + "New" , input);
	}

	public bool GetPrizeTabNew()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncBool(PrizeTab , false);
	}

	public void SetPrizeTabNew(bool input)
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(PrizeTab , input);
	}
}
