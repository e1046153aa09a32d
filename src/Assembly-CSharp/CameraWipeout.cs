/*
 * Runs the screen wipe between scenes. OnClose plays the wipe animation forward and stores the
 * destination in go; when the animation finishes, nowloading shows the loading sprite and bar,
 * LoadingSelect starts an async load for that destination, and the LoadingBar coroutine tracks its
 * progress. OnOpen, called in the next scene, stops the bar and plays the wipe in reverse, then
 * WipeCameraOff hides the object. For ResolutionChange the screen resolution is lowered first and
 * loading starts 0.3 seconds later. The static C, go and loadsync are the state that these steps
 * and the Loading class share.
 */
using UnityEngine;
using System.Collections;

public class CameraWipeout : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake; other scripts reach the wipe through this single instance.
	/// </summary>
	public static CameraWipeout C;
	public GameObject now_loading;
	private SsSprite now_loading_ssa;
	public SsSprite home_tunagi_anime;
	public UISprite improve_effect;
	/// <summary>
	/// Assigned by LoadSync here and by Loading, then read every frame by LoadingBar.
	/// </summary>
	public AsyncOperation loadsync;
	public GameObject Loading_bar;
	/// <summary>
	/// Set by OnClose or OnStageSelectOpen and read only when the forward wipe ends, so it picks
	/// the scene to load.
	/// </summary>
	private SceneSelection go;

	//初期化
	void Awake() 
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		now_loading_ssa = now_loading.GetComponent<SsSprite>();
		// Starts hidden; OnClose activates it before the wipe plays.
		gameObject.SetActive(false);
		Loading_bar.SetActive(false);
	}
	
	void OnDisable()
	{
		// StopCoroutine with a string only stops coroutines started by name, which is why
		// LoadingBar is started with StartCoroutine("LoadingBar").
		StopCoroutine("LoadingBar");
	}

	//ステージセレクトへ
	public void OnStageSelectOpen()
	{
		go = SceneSelection.StageSelect;
		OnOpen();
	}

	//_____________演出終了---------------------------------------
	public void OnOpen() 
	{
		StopCoroutine("LoadingBar");
		now_loading.SetActive(false);
		// A wipe that is still playing is left to run, so the reverse play is not restarted
		// partway; the loading sprite is already hidden at this point.
		if(home_tunagi_anime.IsPlaying())
		{
			return;
		}
		home_tunagi_anime.PlayDirection = SsAnimePlayDirection.Reverse;
		home_tunagi_anime.Play();
		home_tunagi_anime.AnimationFinished = WipeCameraOff;
	}

	//演出終了フラグ
	void WipeCameraOff(SsSprite sss)
	{
		gameObject.SetActive(false);
	}

	//-------------演出開始---------------------------------------
	public void OnClose(SceneSelection input) 
	{
		// Resets the bar to width 1 so the previous load's width is not shown while the wipe runs.
		improve_effect.transform.ScaleX(1f);
		SE.C.SEP_Poo_SE_Chakuchi_Light.Play();
		//演出
		gameObject.SetActive(true);
		go = input;
		home_tunagi_anime.PlayDirection = SsAnimePlayDirection.Forward;
		home_tunagi_anime.Play();
				// ResolutionChange needs a different finish handler, which resizes the screen
				// before any load starts.
				if(input == SceneSelection.ResolutionChange)
		{
			home_tunagi_anime.AnimationFinished = RChange;
			return;
		}


		home_tunagi_anime.AnimationFinished = nowloadingOn;
	}

	void nowloadingOn(SsSprite sss)
		{
		nowloading();
	}

	void RChange(SsSprite sss)
	{
		ResolutionChange();
		// Loading starts 0.3 seconds after SetResolution has been requested.
		Invoke("nowloading",0.3f);
	}

	void nowloading()
	{
		//ムービー開始
		if(go == SceneSelection.ClearHome || go == SceneSelection.ClearCompBook)
		{
			Movie.C.OnMovieStart();
		}
		Loading_bar.SetActive(true);
		now_loading.SetActive(true);
		now_loading_ssa.Play();
		// LoadingSelect runs before LoadingBar starts, and StartCoroutine runs LoadSync up to its
		// first yield at once, so loadsync already holds the new operation on the bar's first
		// frame.
		LoadingSelect();
		//ローディングバー演出
		StartCoroutine("LoadingBar");
	}

	//シーン遷移
	void LoadingSelect()
	{
		// Title and ResolutionChange both load Title. StageSelect and ClearHome go through the
		// login bonus check. CompBook and ClearCompBook set CompBookOpen to true, while CompPrize
		// sets it to false. A value with no case starts no load.
		switch(go)
		{
		case SceneSelection.Title:
		case SceneSelection.ResolutionChange:
			StartCoroutine(LoadSync("Title"));
			break;
		case SceneSelection.StageSelect:
		case SceneSelection.ClearHome:
			OnGoStageSelect();
			break;
		case SceneSelection.MyPoo:
			StartCoroutine(LoadSync("MyPoo"));
			break;
		case SceneSelection.CompBook: 
			EveryPlayStop();
			State.C.CompBookOpen = true;
			StartCoroutine(LoadSync("CompBook"));
			break;
		case SceneSelection.CompPrize:
			State.C.CompBookOpen = false;
			StartCoroutine(LoadSync("CompBook"));
			break;
		case SceneSelection.ClearCompBook: 
			EveryPlayStop();
			State.C.CompBookOpen = true;
			StartCoroutine(LoadSync("CompBook"));
			break;
		case SceneSelection.Option: 
			StartCoroutine(LoadSync("Option"));
			break;
		case SceneSelection.Credit:
			StartCoroutine(LoadSync("Credit"));
			break;
		case SceneSelection.HelpPage:
			StartCoroutine(LoadSync("Help"));
			break;
		case SceneSelection.Record:
			StartCoroutine(LoadSync("Record"));
			break;
		case SceneSelection.Play:
			State.C.SetDatabasePlayerDeletes();
			StartCoroutine(LoadSync("Play"));
			break;
		case SceneSelection.EndingResult:
			StartCoroutine(LoadSync("Ending"));
			break;
		case SceneSelection.Shop: 
			EveryPlayStop();
			State.C.ShopRequestScene();
			StartCoroutine(LoadSync("Shop"));
			break;
		}		
	}
		
	//ローディングバー演出
	IEnumerator LoadingBar()
	{
		while(true)
		{
			// Width is 255 times progress; for example, progress 0.5 gives 127.5. The loop never
			// ends by itself and stops only through OnOpen or OnDisable.
			improve_effect.transform.ScaleX(255f * loadsync.progress);
			yield return null;
		}
	}

	void ResolutionChange()
	{
		float bairitu;
		// Scales the height down to 520; a 2080x1040 screen gives factor 0.5 and becomes 1040x520.
		// Screens 520 or less in height keep factor 1, so they are never scaled up.
		bairitu = 520f/ Screen.height;
		if( bairitu > 1f ) bairitu = 1f;
		int width = (int)(Screen.width * bairitu);
		int height = (int)(Screen.height * bairitu);
		Screen.SetResolution (width, height, true);
	}

	//シーン遷移
	IEnumerator LoadSync( string name )
	{
		loadsync = Application.LoadLevelAsync(name);
		yield return loadsync;
	}

	void EveryPlayStop()
	{
		// Recording is stopped only when one is in progress.
		if(Everyplay.IsRecording())
		{
			Everyplay.StopRecording();
		}
	}

	void OnGoStageSelect()
	{
		EveryPlayStop();
		// Either a pending bonus from Save or a debug counter of 1 or more sends the player to
		// LoginBonus instead of StageSelect.
		if(Save.C.GetLoginBonus())
		{
			StartCoroutine(LoadSync("LoginBonus"));
			return;
		}
		if(State.C.DebugLoginbonus >= 1)
		{
			StartCoroutine(LoadSync("LoginBonus"));
			return;
		}
		StartCoroutine(LoadSync("StageSelect"));
	}
}
