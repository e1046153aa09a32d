/*
 * Plays the centre-screen text animations for the start count, win, lose, draw and evolution. It
 * also moves the match on when each one ends. Each routine sets the sprite's animation, shows the
 * renderer and plays it, then hides the renderer again through AnimationFinished callbacks or
 * timed waits. The win and lose coroutines then continue to the survival flow in area 0, or
 * otherwise to the result screen, the tutorial step or the draw reset.
 */
using UnityEngine;
using System.Collections;


public class CenterPopText : MonoBehaviour
{
	public static CenterPopText C;
	SsSprite sp;
	public PlayerEnemy Player;
	public PlayerEnemy Enemy;
	UserdataSS USS;

	string _evolution = "moji_evolution_anime_1_ssa";
	string _loose = "moji_lose_anime_1_ssa";
	string _start = "moji_start_anime_1_ssa";
	string _win = "moji_win_anime_1_ssa";
	string _winCrazy = "win_crazypoobonus_anime_1_ssa";
	string _winDeadHeat = "win_deadheat_anime_1_ssa";
	string _winGiriGiri = "win_girigiri_anime_1_ssa";
	string _draw = "moji_draw_anime_1_ssa";

	void Awake ()
	{
		DebugCommon.Assert (C != null, "static設定2つめ" + gameObject.name);
		C = this;
		sp = GetComponent<SsSprite> ();
		// Stays hidden until an animation is shown.
		gameObject.renderer.enabled = false;
		USS = GetComponent<UserdataSS> ();
	}

	void OnDisable ()
	{
		gameObject.renderer.enabled = false;
		CancelInvoke ();
		StopAllCoroutines ();
		sp.Pause ();
	}

	public void OnCountAnime ()
	{
		StopAllCoroutines ();
		// Area 0 waits one second before the count; other areas start at once.
		int time = (Save.C.GetAreaNo () == 0) ? 1 : 0;
		Invoke ("CountAnime", time);
	}

	//スタートカウント
	void CountAnime ()
	{
		gameObject.renderer.enabled = true;
		// Playback begins before the callback and count are set, so the count of 1 applies to the
		// run already started.
		sp.PlayCount = 0;
		sp.AnimFrame = 0;
		sp.Animation = SsAssetDatabase.C.GetAnime (_start);
		USS.OnPartGet ();
		sp.Play ();
		sp.AnimationFinished = CountEnd;//プッと言った時の処理
		sp.PlayCount = 1; //再生回数
		//旗を揺らす
		StartCoroutine (FlagPlay ());
	}

	IEnumerator FlagPlay ()
	{
		while (true) {
			// Polls every frame until animation frame 58, then starts the flag waving once.
			if (sp.AnimFrame >= 58) {
				chara_start_wait_anime.C.OnFlagStart ();
				yield break;
			}
			yield return null;
		}
	}

	void CountEnd (SsSprite input)
	{
		sp.AnimFrame = 0;
		gameObject.renderer.enabled = false;
		// The race starts only after the count animation finishes.
		PanelSpriteStudio.C.OnStartRun ();

		Player.OnRunAnime ();
		Enemy.OnRunAnime ();
	}

	void WinRenderFalse (SsSprite sss)
	{
		Invoke ("RenderFalseWait", 1f);
		// In the tutorial the text still hides, but no prize counters change.
		if (PlayTutorial.C) {
			return;
		}
		Prize.C.SetPrizeCounter (PrizeFlg.WIN_COUNT1, 1);
		Prize.C.Show (PrizeFlg.WIN_COUNT1);
		Prize.C.Show (PrizeFlg.FIRST_GIRIGIRI);
		Prize.C.SetPrizeCounter (PrizeFlg.FIRST_STREAK, 1);
		Prize.C.Show (PrizeFlg.FIRST_STREAK);
		Prize.C.SetPrizeCounter (PrizeFlg.WIN_COUNT5, 1);
		Prize.C.SetPrizeCounter (PrizeFlg.WIN_COUNT10, 1);
		Prize.C.Show (PrizeFlg.WIN_COUNT5);
		Prize.C.Show (PrizeFlg.WIN_COUNT10);
		Prize.C.Show (PrizeFlg.DEADHEAT_TOTAL50);
		Prize.C.Show (PrizeFlg.CRAZY_TOTAL25);
		Prize.C.Show (PrizeFlg.GIRIGIRI_TOTAL10);
	}

	void LoseRenderFalse (SsSprite sss)
	{
		Invoke ("RenderFalseWait", 1f);
		Prize.C.SetPrizeCounter (PrizeFlg.LOOSE_TOTAL50, 1);
		Prize.C.Show (PrizeFlg.LOOSE_TOTAL50);
	}

	void DrawRenderFalse (SsSprite sss)
	{
		Prize.C.Show (PrizeFlg.DRAW_TOTAL10);
	}

	void RenderFalse (SsSprite input)
	{
		Invoke ("RenderFalseWait", 1f);
	}

	void RenderFalseWait ()
	{
		gameObject.renderer.enabled = false;
	}
	
	public IEnumerator OnWinAnime ()
	{

		// A boss fight waits 1.6s instead of 0.6s before the text shows.
		yield return new WaitForSeconds (Enemy.OnBossCheck () ? 1.6f : 0.6f);
		sp.AnimFrame = 0;
		WinAnimeSet ();

		gameObject.renderer.enabled = true;
		sp.AnimationFinished = WinRenderFalse;
		sp.Play ();
		CameraView.C.OnWinCamera ();

		yield return new WaitForSeconds (1.5f);
		gameObject.renderer.enabled = false;

		SE.C.SEgaya.Play ();
		//ボーナス処理
		if (Save.C.GetAreaNo () == 0) {
			CameraResult.C.OnBonusReset ();
			if (Enemy.CharNo == 32) {
				yield return new WaitForSeconds (4f);
				Enemy.OnSurvivalEnd ();
				CameraWipeout.C.OnClose (SceneSelection.EndingResult);
				yield break;
			}
			Enemy.OnSurviveEnemyNext ();
			State.C.SetDatabaseEnemyDeletes ();
			Application.LoadLevelAdditive (Enemy.Char.name);
			yield return new WaitForSeconds (0.2f);
			SurvivalNext.C.Show ();
			yield break;
		}
		yield return new WaitForSeconds (1f);
		// Set before the result camera or tutorial step, which runs after a further second.
		CameraResult.C.WinFlg = true;
		if (PlayTutorial.C) {
			GameMaster.C.SetTutorialNext ();
			yield return null;
		} else {
			CameraResult.C.OnCameraTrue ();
		}
	}

	void WinAnimeSet ()
	{
		// Bonus text is chosen in priority order: GiriGiri, then Crazy, then DeadHeat. Only these
		// play the win sound here.
		if (CameraResult.C.GiriGiriBonus) {
			sp.Animation = SsAssetDatabase.C.GetAnime (_winGiriGiri);
			USS.OnPartGet ();
			SE.C.SEwin.Play ();
			return;
		} else if (CameraResult.C.CrazyBonus) {
			sp.Animation = SsAssetDatabase.C.GetAnime (_winCrazy);
			USS.OnPartGet ();
			SE.C.SEwin.Play ();
			return;
		} else if (CameraResult.C.DeadHeatBonus) {
			sp.Animation = SsAssetDatabase.C.GetAnime (_winDeadHeat);
			USS.OnPartGet ();
			SE.C.SEwin.Play ();
			return;
		}
		sp.Animation = SsAssetDatabase.C.GetAnime (_win);
		USS.OnPartGet ();
	}
	
	public IEnumerator OnLooseAnime ()
	{
		yield return new WaitForSeconds (0.6f);	
		sp.AnimFrame = 0;
		sp.Animation = SsAssetDatabase.C.GetAnime (_loose);
		USS.OnPartGet ();
		gameObject.renderer.enabled = true;
		sp.AnimationFinished = LoseRenderFalse;
		sp.Play ();
		SE.C.SEgaya2.Play ();
		CameraView.C.OnLoseCamera ();
		yield return new WaitForSeconds (1.5f);
		gameObject.renderer.enabled = false;
		yield return new WaitForSeconds (1f);
		// In survival a loss goes to SurvivalNext instead of the result camera.
		if (Save.C.GetAreaNo () == 0) {
			SurvivalNext.C.Show ();
			yield break;
		}
		CameraResult.C.OnCameraTrue ();
	}

	public IEnumerator OnDrawAnime ()
	{
		sp.AnimFrame = 0;
		sp.Animation = SsAssetDatabase.C.GetAnime (_draw);
		USS.OnPartGet ();
		gameObject.renderer.enabled = true;
		sp.AnimationFinished = DrawRenderFalse;
		sp.Play ();
		SE.C.SEgaya2.Play ();
		// After 2s the text hides and the match resets through GameMaster.
		yield return new WaitForSeconds (2f);
		RenderFalseWait ();
		GameMaster.C.OnDrawReset ();
	}

	IEnumerator EvolutionAnime ()
	{
		gameObject.renderer.enabled = true;
		sp.AnimFrame = 0;
		sp.Animation = SsAssetDatabase.C.GetAnime (_evolution);
		// Clearing the callback stops one from an earlier animation firing when this one ends.
		sp.AnimationFinished = null;
		USS.OnPartGet ();
		sp.Play ();
		sp.AnimationFinished = null;
		yield return new WaitForSeconds (3);
		gameObject.renderer.enabled = false;

	}


}
