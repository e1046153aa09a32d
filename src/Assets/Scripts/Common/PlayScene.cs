/*
 * PlayScene loads the current player's scene additively, plus the tutorial scene on first play. On
 * enable it opens the camera wipe and calls BrakePay, after a one-second delay when
 * LeftSurvivalEnemy is 0. PlaySceneLoad loads the Play scene additively and asynchronously.
 */
using UnityEngine;

public class PlayScene : MonoBehaviour
{
	public static PlayScene C;
	
	void Awake()
	{
		DebugCommon.Assert(C!=null,"static設定2つめ"+this.gameObject.name);
		C = this;
		
		Application.LoadLevelAdditive("p"+Save.C.GetCurrentPlayer());
		if(Save.C.GetVirginPlay())Application.LoadLevelAdditive("TutorialPlay");
		
	}
	public void OnEnable()
	{
		State.C.OnTimeScaleSafe();
		if(Save.C.GetVirginPlay())return;
		SetEnable();
	}
	
	public void SetEnable()
	{
		CameraWipeout.C.OnOpen();
		if(State.C.LeftSurvivalEnemy==0)
		{
			SurvivalRestartCheck.C.Onsyokai();
			Invoke("BrakePay",1f);
		}
		else BrakePay();
		
	}
	
	public void OnDisable()
	{
		SurvivalRestartCheck.C.OnNoBrakePay();
		StopAllCoroutines();
		// Cancels a pending delayed BrakePay if the scene is disabled within that second.
		CancelInvoke("BrakePay");
	}
	
	void BrakePay()
	{
		SurvivalRestartCheck.C.OnYesBrakePay();
	}
}

public class PlaySceneLoad : MonoBehaviour
{
	void Awake()
	{
		Application.LoadLevelAdditiveAsync("Play");
	}
	
}
