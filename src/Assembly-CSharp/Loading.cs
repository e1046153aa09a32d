/*
 * Starts async loads of named scenes directly and stores each operation in
 * CameraWipeout.C.loadsync, where the wipe's loading bar reads its progress. The scene choices
 * match CameraWipeout.LoadingSelect, but no wipe animation is played. OnEnding instead hides the
 * survival result, starts the ending and opens the wipe.
 */
using UnityEngine;

public class Loading : MonoBehaviour 
{
	public static Loading C;

	//初期化
	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
	}

	//タイトルシーン
	public void OnGoTitle()
	{
		CameraWipeout.C.loadsync = Application.LoadLevelAsync("Title");
	}

	//ステージセレクトシーン
	public void OnGoStageSelect()
	{
		State.C.SetDatabasePlayerDeletes();
		// Recording is stopped here without first checking IsRecording.
		Everyplay.StopRecording();
		if(Save.C.GetLoginBonus())
		{
			CameraWipeout.C.loadsync = Application.LoadLevelAsync("LoginBonus");
			return;
		}
		// As in CameraWipeout, a debug counter of 1 or more forces LoginBonus.
		if(State.C.DebugLoginbonus >= 1)
		{
			CameraWipeout.C.loadsync = Application.LoadLevelAsync("LoginBonus");
			return;
		}
		CameraWipeout.C.loadsync = Application.LoadLevelAsync("StageSelect");
	}
		
	//大辞典シーン
	public void OnGoCompBook()
	{
		Everyplay.StopRecording();
		State.C.CompBookOpen = true;
		CameraWipeout.C.loadsync = Application.LoadLevelAsync("CompBook");
	}

	//大辞典シーン(報酬パネル表示フラグをセット)
	public void OnGoCompBookPrize()
	{
		State.C.CompBookOpen = false;
		CameraWipeout.C.loadsync = Application.LoadLevelAsync("CompBook");
	}
		
	//マイウンチシーンへ
	public void OnMyPoo()
	{
		CameraWipeout.C.loadsync = Application.LoadLevelAsync("MyPoo");
	}
		
	//オプションへ
	public void OnOption()
	{
		CameraWipeout.C.loadsync = Application.LoadLevelAsync("Option");
	}

	//記録へ
	public void OnRecord()
	{
		CameraWipeout.C.loadsync = Application.LoadLevelAsync("Record");
	}
		
	//クレジットへ
	public void OnCredit()
	{
		CameraWipeout.C.loadsync = Application.LoadLevelAsync("Credit");
	}
		
	//ヘルシーンへ
	public void OnHelp()
	{
		CameraWipeout.C.loadsync = Application.LoadLevelAsync("Help");
	}

	//OK押されたらゲーム開始
	public void OnGoPlay()
	{
		State.C.SetDatabasePlayerDeletes();
		CameraWipeout.C.loadsync = Application.LoadLevelAsync("Play");
	}
		
	//エンディング終了後
	public void OnEndingResult()
	{
		CameraWipeout.C.loadsync = Application.LoadLevelAsync("Ending");
	}
		
	//エンディング
	public void OnEnding()
	{
		SurvivalResult.C.Hide();
		Ending.C.OnEndingStart();
		// Plays the reverse wipe so the ending is revealed.
		CameraWipeout.C.OnOpen();
	}
}
