/*
 * Counts down to the next life recovery and keeps an "m:ss" text of the time left. On start and on
 * regaining focus it rebuilds the countdown from the remaining seconds and timestamp saved in
 * LifeSave, and passes the number of lives earned while away to LifeSave. On losing focus or
 * quitting it saves them again. Update checks once per Interval, and an expired countdown notifies
 * the UI and recomputes through the same refresh path.
 */
using UnityEngine;
using System;


public class UnityTimer : MonoBehaviour
{	
	public static UnityTimer C;
	private float second;
	public float Interval = 1f;
	public string TimeCount = "0:00";
	public double LifeRecoveryInterval = 300;

	public bool isCounting { get; private set; }
	public DateTime TargetTime { get; private set; }

	/// <summary>
	/// Clamped at zero so a passed TargetTime never stores or shows negative time.
	/// </summary>
	private double RestSeconds
	{
		get { double result = ( TargetTime - DateTime.Now ).TotalSeconds; return (result > 0 )? result : 0; }
	}

	void Awake()
	{
		DebugCommon.Assert( C != null, "static設定2つめ" + gameObject.name );
		C = this;
		OnRefresh();
	}

	void OnApplicationQuit()
	{
		TimeStamp();
	}



	void OnApplicationFocus( bool input )
	{
		if( input )
		{
			OnRefresh();
		}
		else
		{
			TimeStamp();
		}
	}

	void TimeStamp()
	{
		LifeSave.C.SetTime((int)RestSeconds); // 残り時間登録
		LifeSave.C.SetSaveDate();
	}

	void Update()
	{
		second += Time.deltaTime;

		if (second < Interval) return;
		second = 0f;
   
		TimerCountDown();
		TimeDisp();
	}
	
	
	
	
	void TimerCountDown()
	{
		if (!isCounting ) return;
		if (DateTime.Now < TargetTime) return;
		
		TimerStop();
   }
	
	void TimeDisp()
	{
		double rest = 0;

		if( isCounting )
		{
			// Adding 1 rounds the display up: 59.4 seconds left becomes 60.4 and shows "1:00".
			rest = RestSeconds + 1;
		}
		string Minute = ( (int)rest / 60 ).ToString();
		string Seconds = ( (int)rest % 60 ).ToString( "D2" );
		TimeCount = Minute + ":" + Seconds;
	}
	

	
	// アプリケーションフォーカスボトムでも呼ばれる
	void OnRefresh()
	{
		int savetime = LifeSave.C.GetTime();
		DateTime savedate = LifeSave.C.GetSaveDate();
		// Elapsed time since the save plus the part of the interval already used. With interval
		// 300, 100 seconds saved and 250 seconds passed: 200 + 250 = 450, so one life is counted
		// and the next comes in 300 - 150 = 150 seconds.
		double totaltime = ( DateTime.Now.AddSeconds( LifeRecoveryInterval - savetime ) - savedate).TotalSeconds;
		int recoverylifevalue = (int)(totaltime / LifeRecoveryInterval);  // 何個回復したか
		double nextTimer = LifeRecoveryInterval - ( totaltime % LifeRecoveryInterval );
		
		if(recoverylifevalue>0)
		{
			LifeSave.C.SetLife(recoverylifevalue);
		}


		if (LifeSave.C.GetLifeMaxCheck())
		{
			OnTimerStop();
			return;
		}
		
		TimerStart( nextTimer > 0 ? nextTimer : LifeRecoveryInterval );
		
		return;
	}
	
	public void OnTimeReStart()
	{
		if( isCounting )
		{
			return;
		}
		TimerStart(LifeRecoveryInterval);
	}

	private void TimerStart(double second)
	{
		if (LifeSave.C.GetLifeMaxCheck()) return;
		TargetTime = DateTime.Now.AddSeconds(second);
		isCounting = true;
		TimeStamp();
	}
	public void OnTimeRecover()
	{
		if( Life_text_full.C != null )
		{
			Life_text_full.C.OnTimeRecover();
		}
	}

	void TimerStop()
	{
		OnTimerStop();
		OnTimeRecover();
		OnRefresh();
	}
	
	public void OnTimerStop()
	{
		isCounting = false;
	}
}
