/*
 * Keeps lives, recovery-timer seconds, a save date and a life-cap upgrade flag in encrypted
 * ZDatabase keys. The cap is 10, or 30 once the lifeup flag is set. SetLife adds a change clamped
 * to that cap, raises OnRefresh and keeps the UnityTimer running unless lives are full, while
 * SetLifeMax fills lives and stops the timer.
 */
using UnityEngine;
using System;

public class LifeSave : MonoBehaviour 
{
	private const string SaveDateKey = "savedate";
	private const string TimerKey = "timer";
	private const string LifeKey = "life";
	private const string LifeUpKey = "lifeup";
	public static LifeSave C;
	private bool SNSPost;
	/// <summary>
	/// The empty default delegate lets OnRefresh() be called when nothing has subscribed.
	/// </summary>
	public System.Action OnRefresh = delegate () {};
	public readonly int LIFE_UP = 30;
	public readonly int LIFE_NORMAL = 10;

	//初期化
	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
	}

	//タイマー秒数設定
	public void SetTime(int input)
	{		
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(TimerKey, input);
	}

	//タイマー秒数ゲット
	public int GetTime()
	{
		// Falls back to the timer's recovery interval when no value has been saved.
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt(TimerKey, (int)UnityTimer.C.LifeRecoveryInterval);
	}
		
	//日付ゲット
	public DateTime GetSaveDate()
	{
		string date;
		
		date = ZMonoSingleton<ZDatabase>.instance.ReadEncString(SaveDateKey);
		if(!string.IsNullOrEmpty(date))
		{
			return DateTime.Parse(date);
		}
		return DateTime.Now;
	}
	
	//日付セーブ
	public void SetSaveDate()
	{
		DateTime dateTime = GetSaveDate();
		
		// Writes only if today is not before the saved date, so a saved future date stays.
		if(DateTime.Now.Date >= dateTime.Date)
		{
			ZMonoSingleton<ZDatabase>.instance.WriteEnc(SaveDateKey, DateTime.Now.ToString());
		}
	}

	public int GetLife()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt(LifeKey, GetLifeMax());
	}

	public void SetLife(int input)
	{ 
		// For example, 9 lives with cap 10 and input +3 becomes 12, which is clamped to 10; 2
		// lives with input -5 becomes 0.
		int total = GetLife();
		total += input;
		total = Mathf.Clamp(total, 0, GetLifeMax());
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(LifeKey, total);
		OnRefresh();
		if(Save.C.GetAreaNo() == 0)
		{
			if(Dialog.C)
				Dialog.C.OnLifeTimeRecover();
		}
		// GetLifeMaxCheck also stops the timer when lives are full; otherwise the timer restarts.
		if(GetLifeMaxCheck()) return;
		UnityTimer.C.OnTimeReStart();
	}

	int GetLifeMax()
	{
		if(GetLife8Check())
		{
			return LIFE_UP;
		}
		return LIFE_NORMAL;
	}

	public bool GetLife8Check()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncBool(LifeUpKey, false);
	}

	public bool GetLifeMaxCheck()
	{
		if(GetLifeMax() == GetLife())
		{
			UnityTimer.C.OnTimerStop();
			return true;
		}
		return false;
	}

	public void SetLifeMax()
	{
		// Checked before the write, so OnRefresh fires only if lives were not already full.
		bool wasFull = GetLifeMaxCheck();
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(LifeKey, GetLifeMax());
		UnityTimer.C.OnTimerStop();
		Save.C.SetAdsRecoverLife(false); //リセットボタンで回復した時はもう回復しない
		if(!wasFull)
		OnRefresh();
	}

	public void SetLifeUp8()
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(LifeUpKey, true);
		SetLifeMax();
	}


	/// <summary>
	/// Unlike SetLifeUp8, this does not stop the timer, raise OnRefresh or clear the ads flag.
	/// </summary>
	public void SetBootLife8()
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(LifeUpKey, true);
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(LifeKey, GetLifeMax());
	}

	public void SetSNSPostFlg()
	{
		SNSPost = true;
	}

	public bool GetSNSPost()
	{
		// A one-shot flag: the first call after SetSNSPostFlg refills lives, and later calls
		// return false.
		if(!SNSPost) return false;
		SNSPost = false;
		SetLifeMax();
		return true;
	}
}
