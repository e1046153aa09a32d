/*
 * Drives one runner, player or enemy, and which one depends on the GameObject name "Player" or
 * "Enemy". A character is picked, its stats are copied into Char, and its animation keys are built
 * from Char.name. OnPlayerListSet or OnEnemyListSet loads Clist, default_Y and those keys, so it
 * is needed before OnLineSet and Reset. Each On…Anime method swaps SSP's clip and chains the next
 * step through SSP.AnimationFinished: lose then losebom, or fall then fall effect then position
 * reset. Effects, the splash and other scene singletons are switched along the way.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class PlayerEnemy : MonoBehaviour {

	[UnityEngine.SerializeField]
	public ExcelData data;
	private CharacterList  Clist = null;
	/// <summary>
	/// Backing value of CharNo. Writing it directly skips the 0–33 clamp, and syoten reads it to
	/// pick the fall_p clip.
	/// </summary>
	public	int	_CharNo = 0;

	/// <summary>
	/// When true, CharSet uses the fixed RareCharaSet stats instead of a Clist entry.
	/// </summary>
	public bool RareChar = false;

	public	SsSprite SSP = null;

	public	UserdataPlayerEnemy	sspart 		= null;
	public	SsSprite	EffectSmoke 			= null;
	public	SsSprite	EffectBrake				= null;
	public	SsSprite	EffectDeadHeat			= null;
	public	SsSprite	effect_entry			= null;

	public	SsSprite	loose_bye_anime			= null;

	string	_entry;
	string	_wait;
	string	_run;
	string	_brake;
	string	_deadheat;
	string	_win;
	string	_lose;
	string	_losebom;

	string	_fallEnemy;
	string	_fallEffect;
	string	_fallPlayer;

	string	_girigiriOut;
	string	_girigiriSafe;

	string	_effectSmokeBrake;
	string	_effectSmokeRun;

	/// <summary>
	/// X position used by Reset. OnLineSet replaces it.
	/// </summary>
	private int StartLine = 7796;
	/// <summary>
	/// Resting Y: -130 after OnPlayerListSet and 20 after OnEnemyListSet. Reset and PositionReset
	/// return to it.
	/// </summary>
	float default_Y;

	public	float	BrakeTime = 0;

	/// <summary>
	/// Name and stats of the current character. CharSet overwrites it and CharacterSet reads it.
	/// </summary>
	public Character Char = new Character();

	public GameObject mizusibuki;

	public SsSprite fall_p1_anime;

	/// <summary>
	/// Clamps to 0–33, so OnSurviveEnemyNext past 33 stays at 33 and the left count shown stays 0.
	/// </summary>
	public int CharNo {
		get { return _CharNo; }
		set { _CharNo = Mathf.Clamp(value, 0, 33); }
	}

	void Awake () {
		if(fall_p1_anime != null)fall_p1_anime.gameObject.SetActive(false);
		// The splash hides itself when its clip ends. Mizusibuki shows and restarts it.
		mizusibuki.GetComponent<SsSprite>().AnimationFinished = MizusibukiFalse;
		mizusibuki.gameObject.SetActive(false);
	}

	void Start(){
		// Hides all four effect sprites, so each of them must be assigned.
		BrakeEffectStop ();
	}

	public	void	OnPlayerListSet(){
		Clist = new CharacterList (-1,data);
		default_Y = -130f;
		CharSet ();
	}

	/// <summary>
	/// Picks the enemy index. First play, or area 5 and up, gives 0. Area 0 resumes the survival
	/// run from State.C.LeftSurvivalEnemy. Otherwise a pending boss gives 7, or else a random 0–6,
	/// since the int upper bound of Range is exclusive.
	/// </summary>
	public void OnEnemyStartChar(){
		RareChar = false;

		if (Save.C.GetVirginPlay ()) {
			CharNo = 0;
		} else {
			if (Save.C.GetAreaNo () >= 5) {
				CharNo = 0;
				return;
			}

			if (Save.C.GetAreaNo () == 0) {
				CharNo = State.C.LeftSurvivalEnemy;
			} else {
				if (Save.C.GetBossComming () == true) {
					CharNo = 7;
				} else {
					CharNo = UnityEngine.Random.Range (0, 7);
					if (Save.C.GetBackerLevel () >= 6) {
						// Range(1, 50) yields 1–49, so at backer level 6 or more about one enemy
						// in 49 is the rare one.
						if (UnityEngine.Random.Range (1, 50) == 1) {
							RareChar = true;
						}
					}
				}
			}
		}
	}

	public	void	OnEnemyListSet(){
		EnemyListReload ();
		default_Y = 20f;
		CharSet ();
	}

	void EnemyListReload(){
		Clist = new CharacterList (Save.C.GetAreaNo(),data);
	}

	public	void CharSet(){
		if (RareChar == true) {
			RareCharaSet ();
			return;
		}

		// CharNo must be a valid index into Clist.list, or the indexer throws.
		Char.name 		= Clist.list [CharNo].name;
		Char.speed 		= Clist.list [CharNo].speed;
		Char.brake 		= Clist.list [CharNo].brake;
		Char.luck 		= Clist.list [CharNo].luck;
		Char.BomColor 	= Clist.list [CharNo].BomColor;
		Char.StopPoint  = Clist.list [CharNo].StopPoint;

		CharacterSet ();
	}

	/// <summary>
	/// Fixed stats for the rare enemy. The name e34 gives keys such as e34_run_anime_1_ssa, and
	/// BomColor 2 picks losebom_2 and fallefect_2.
	/// </summary>
	void RareCharaSet(){
		Char.name 		= "e34";
		Char.speed 		= 255;
		Char.brake 		= 255;
		Char.luck 		= 255;
		Char.BomColor 	= 2;

		// 40 stop points: 7 at -10, 5 at -5, 7 at -10 and 21 at -15.
		Char.StopPoint  = new List<int> {
			-10,-10,-10,-10,-10,-10,-10,
			 -5, -5, -5, -5, -5,
			-10,-10,-10,-10,-10,-10,-10,
			-15,-15,-15,-15,-15,-15,-15,-15,-15,-15,-15,-15,-15,-15,-15,-15,
			-15,-15,-15,-15,-15
		};

		CharacterSet ();
	}

	/// <summary>
	/// Every clip key comes from Char.name or Char.BomColor, so this must run after Char changes;
	/// the animation methods only read these strings.
	/// </summary>
	void CharacterSet(){
		_entry 			= Char.name + "_entry_anime_1_ssa";
		_wait 			= Char.name + "_wait_anime_1_ssa";
		_run 			= Char.name + "_run_anime_1_ssa";
		_brake 			= Char.name + "_brake_anime_1_ssa";
		_deadheat 		= Char.name + "_deadheat_anime_1_ssa";
		_win 			= Char.name + "_win_anime_1_ssa";
		_lose 			= Char.name + "_lose_anime_1_ssa";
		_losebom 		= "losebom_" + Char.BomColor + "_anime_1_ssa";

		_fallEnemy		= Char.name + "_fall_anime_1_ssa";
		_fallEffect		= "fallefect_"+Char.BomColor+"_anime_1_ssa";
		// Player and enemy falls use the same key.
		_fallPlayer		= Char.name + "_fall_anime_1_ssa";

		_girigiriOut	= Char.name + "_girigiri_out_anime_1_ssa";
		_girigiriSafe	= Char.name + "_girigiri_safe_anime_1_ssa";

		_effectSmokeBrake	= "effect_smoke_brake_anime_1_ssa";
		_effectSmokeRun		= "effect_smoke_run_anime_1_ssa";
	}

	public	string OnEnemyCharaName(){
		return _wait;
	}

	public	void	OnLineSet(int input){
		StartLine = input;
		Reset ();
	}
		
	void Reset(){
		// Stops a pending EntryPlayer, so a repeated reset does not run two entries.
		StopAllCoroutines ();
		transform.LocalPosition (StartLine,default_Y);
		SSP.transform.LocalPosition (0,0);


		// Player gets a delayed, hidden entry. Any other name plays the entry at once and sets
		// haikeiTap.
		if (gameObject.name == "Player") {
			StartCoroutine ("EntryPlayer");
		}else{
			PanelSpriteStudio.C.haikeiTap = true;
			EntryAnime ();
		}
	}

	/// <summary>
	/// Moves a random element to the front ten times, editing the given list in place. Inserting at
	/// 0 shifts the picked item to temp+1, which is why that index is removed.
	/// </summary>
	List<int> RandomSet(List<int> input){
		for (int i = 0; i < 10; i++) {
			int temp = UnityEngine.Random.Range (0,input.Count-1);
			input.Insert (0,input [temp]);
			input.RemoveAt (temp+1);
		}
		return input;
	}

	public	void	OnNextStage(){
		OnEnemyReset ();
		GameMaster.C.OnReset ();
	}

	/// <summary>
	/// Advances the survival run. For example, CharNo 5 becomes 6 and 33 - 6 = 27 enemies are shown
	/// as left.
	/// </summary>
	public	void	OnSurviveEnemyNext(){
		CharNo++;
		// Debug jumps while CharNo is below 31: enemy select 8 jumps to 32, and enemy select 1
		// sets 3.
		if (DebugEnemySelect.C) {
			if (DebugEnemySelect.C.EnemyNo == 8) {
				if (CharNo < 31) {
					CharNo = 32;
				}
			}
			if (DebugEnemySelect.C.EnemyNo == 1) {
				if (CharNo < 31) {
					CharNo = 3;
				}
			}
		}


		ColonSurvival.C.OnEnemyLeftRefresh (33 - CharNo);
		// Stored before OnEnemyReset, because in area 0 OnEnemyStartChar reads CharNo back from
		// here.
		State.C.LeftSurvivalEnemy = CharNo;
		OnEnemyReset ();
	}

	public	void	OnSurvivalEnd(){
		CharNo = 0;
	}

	public	bool	OnBossCheck(){
		// True when CharNo is the last index of the loaded list, e.g. 33 for a list of 34.
		return CharNo == (Clist.list.Count - 1);
	}

	public	void	OnEnemyReset(){
		// The index is picked before CharSet copies its stats, and the enemy speed is set only
		// after that.
		OnEnemyStartChar ();
		CameraView.C.OnLineRandom ();
		CharSet ();
		PanelSpriteStudio.C.OnEnemySpeedSet ();
	}

	void EffectSmokePlay(string input){
		EffectSmoke.gameObject.SetActive (true);
		EffectSmoke.Animation = SsAssetDatabase.C.GetAnime (input);
		sspart.OnPartGet();
		EffectSmoke.Play ();
	}

	void	EffectBrakePlay(){
		EffectBrake.gameObject.SetActive (true);
		EffectBrake.Play ();
	}

	void	EffectDeadHeatPlay(){
		EffectDeadHeat.gameObject.SetActive (true);
		EffectDeadHeat.Play ();
	}

	void	effect_entryPlay(){
		effect_entry.gameObject.SetActive (true);
		effect_entry.Play ();
	}
		
	void BrakeEffectStop(){
		EffectSmoke.gameObject.SetActive (false);
		EffectBrake.gameObject.SetActive (false);
		EffectDeadHeat.gameObject.SetActive (false);
		effect_entry.gameObject.SetActive (false);
	}

	/// <summary>
	/// Waits 0.1 s and loads the entry clip, which starts on assignment. It then pauses and hides
	/// the clip for 1 s before showing and resuming it.
	/// </summary>
	IEnumerator EntryPlayer() {
		yield return new WaitForSeconds (0.1f);
		EntryAnime ();
		SSP.Pause ();
		SSP.renderer.enabled = false;
		yield return new WaitForSeconds (1f);
		SSP.renderer.enabled = true;
		SSP.Play ();
		yield return new WaitForSeconds (1f);
	}

	void EntryAnime(){
		BrakeEffectStop ();
		SSP.Animation = SsAssetDatabase.C.GetAnime(_entry);
		sspart.OnPartGet();
		// When the one-shot entry ends, WaitAnime starts the looping wait. The callback stays set
		// until another method replaces it.
		SSP.AnimationFinished = WaitAnime;
		SSP.PlayCount = 1;
	}

	void WaitAnime(SsSprite input){
		// For the enemy only, the end of the entry either advances the tutorial or starts the
		// countdown.
		if (gameObject.name == "Enemy") {
			if(PlayTutorial.C != null){
				GameMaster.C.SetTutorialNext ();
			}else{
				CenterPopText.C.OnCountAnime ();
			}
		}

		OnWaitAnime ();
	}

	public void OnWaitAnime(){
		SSP.Animation = SsAssetDatabase.C.GetAnime(_wait);
		sspart.OnPartGet();
		// PlayCount 0 loops, so the leftover entry callback does not fire again.
		SSP.PlayCount = 0;
		SSP.Play ();

		BrakeEffectStop ();
	}



	public void OnRunAnime(){
		SSP.Animation = SsAssetDatabase.C.GetAnime(_run);
		sspart.OnPartGet();
		SSP.PlayCount = 0;
		SSP.Play ();

		EffectSmokePlay (_effectSmokeRun);
	}

	/// <summary>
	/// PlayCount is not set here, so it keeps its previous value. After OnRunAnime that value is 0
	/// and the brake clip loops.
	/// </summary>
	public void OnBrakeAnime(){
		SSP.Animation = SsAssetDatabase.C.GetAnime(_brake);
		sspart.OnPartGet();
		SSP.Play ();

		EffectSmokePlay (_effectSmokeBrake);
		EffectBrakePlay ();
	}

	public void OnDeadheatAnime(){
		SSP.Animation = SsAssetDatabase.C.GetAnime(_deadheat);
		sspart.OnPartGet();
		// Set after Animation, because that setter resets the end to FrameCount - 1. The clip then
		// spans frames 0–1.5.
		SSP.EndFrame = 1.5f;
		SSP.Play ();

		EffectSmokePlay (_effectSmokeBrake);
		EffectBrakePlay ();
		EffectDeadHeatPlay ();
		effect_entryPlay ();

		CameraView.C.OnCrazyAnimePlay ();
	}

	public	void	OnWinAnime(){
		SSP.Animation = SsAssetDatabase.C.GetAnime(_win);
		sspart.OnPartGet();
		SSP.PlayCount = 0;
		SSP.Play ();

		BrakeEffectStop ();

		Invoke ("DistanceOff",2f);
	}

	void GakeWinAnime(SsSprite sss){
		CameraResult.C.OnGiriGiriBonus ();
		GameMaster.C.SetTutorialNext ();

		PanelSpriteStudio.C.OnPlayerSpeedZERO ();
	}
	void GakeGodWinAnime(SsSprite sss){
		PanelSpriteStudio.C.OnEnemySpeedZERO ();
	}

	public	void	OnLooseAnime(){
		// Set before the one-shot lose clip starts, so its end chains into LoosebomAnime.
		SSP.AnimationFinished = LoosebomAnime;
		SSP.Animation = SsAssetDatabase.C.GetAnime(_lose);
		sspart.OnPartGet();
		SSP.PlayCount = 1;
		SSP.Play ();

		BrakeEffectStop ();

		Invoke ("DistanceOff",2f);
	}

	void LoosebomAnime(SsSprite input){
		// Cleared so that the end of the losebom clip does not call LoosebomAnime again.
		SSP.AnimationFinished = null;
		SSP.Animation = SsAssetDatabase.C.GetAnime(_losebom);
		sspart.OnPartGet();
		SSP.PlayCount = 1;
		SSP.Play ();

		BrakeEffectStop ();

		// DistanceOff is scheduled a second time, 2 s after the bomb starts.
		Invoke ("DistanceOff",2f);
	}

	public void SetAnimeStop(){
		SSP.transform.LocalPosition (0,500,0);
		SSP.Pause ();
	}

	void DistanceOff(){
		PanelSpriteStudio.C.OnPlayerDistanceOff ();
		PanelSpriteStudio.C.OnEnemyDistanceOff ();
	}

	/// <summary>
	/// Chain: fall clip, then FallEffectEnemy, then PositionResetEnemy.
	/// </summary>
	public	void OnFallEnemyAnime(){
		SSP.AnimationFinished = FallEffectEnemy;
		SSP.Animation = SsAssetDatabase.C.GetAnime(_fallEnemy);
		sspart.OnPartGet();
		SSP.PlayCount = 1;
		SSP.Play ();

		BrakeEffectStop ();

		SE.C.SEgake.Play ();
	}

	public	void OnGakeOutAnime(){
		GakeOutAnime ();
		// Setting this after the clip has started still works, because the callback is only read
		// when the clip finishes.
		SSP.AnimationFinished = GiriFallEffectPlayer;
	}

	public	void OnGodGakeOutAnime(){
		GakeOutAnime ();
		SSP.AnimationFinished = FallEffectEnemy;
	}

	void GakeOutAnime(){
		SSP.PlayCount = 1;
		SSP.Animation = SsAssetDatabase.C.GetAnime(_girigiriOut);
		sspart.OnPartGet();
		SSP.Play ();

		// The edge sound comes 2 s into the out clip.
		Invoke ("GakeSE",2f);

		BrakeEffectStop ();
	}

	void GakeSE(){
		SE.C.SEgake.Play();
	}

	public	void OnGakeSafeAnime(){
		GakeSafeAnime ();
		SSP.AnimationFinished = GakeWinAnime;
	}

	public	void OnGodGakeSafeAnime(){
		GakeSafeAnime ();
		SSP.AnimationFinished = GakeGodWinAnime;
	}

	void GakeSafeAnime(){
		SSP.PlayCount = 1;
		SSP.Animation = SsAssetDatabase.C.GetAnime(_girigiriSafe);
		sspart.OnPartGet();
		SSP.Play ();

		BrakeEffectStop ();
	}

	/// <summary>
	/// EndFrame 7, set after Animation, cuts the fall to frames 0–7 before FallEffectPlayer runs.
	/// </summary>
	public	void OnFallPlayerAnime(){
		SSP.Animation = SsAssetDatabase.C.GetAnime(_fallPlayer);
		sspart.OnPartGet();
		SSP.PlayCount = 1;
		SSP.EndFrame = 7f;
		SSP.AnimationFinished = FallEffectPlayer;
		SSP.Play ();

		BrakeEffectStop ();

		SE.C.SEgake.Play ();
	}

	/// <summary>
	/// Stops the player's speed and plays the fall effect offset 200 on X. It shows the splash and
	/// runs syoten after 0.5 s. When the effect ends, only Y is restored.
	/// </summary>
	void FallEffectPlayer(SsSprite input){
		PanelSpriteStudio.C.OnPlayerSpeedZERO ();
		SSP.Animation = SsAssetDatabase.C.GetAnime(_fallEffect);

		Invoke ("syoten",0.5f);

		sspart.OnPartGet();
		SSP.PlayCount = 1;
		transform.AddLocalPositionX(200);
		SSP.AnimationFinished = PositionResetPlayer;
		SSP.Play ();
		Sibuki.C.OnsibukiTrue();

		Mizusibuki ();
	}

	void syoten(){
		fall_p1_anime.gameObject.SetActive(true);
		// Uses the raw index plus one: _CharNo 0 gives fall_p1_anime_1_ssa and 33 gives
		// fall_p34_anime_1_ssa.
		fall_p1_anime.Animation = SsAssetDatabase.C.GetAnime ("fall_p" + (_CharNo + 1) + "_anime_1_ssa");
		fall_p1_anime.AnimationFinished = syotenFalse;
		fall_p1_anime.AnimFrame = 0;
		fall_p1_anime.Play ();

		SE.C.SEtin.Play ();
	}

	void Bye(){
		// Range(1, 4) gives 1–3: 1 keeps bye, 2 picks noway and 3 picks oops, each about a third
		// of the time.
		int random = UnityEngine.Random.Range (1, 4);
		string animeName = "lose_bye_anime_1_ssa";
		if(random == 2){
			animeName = "lose_noway_anime_1_ssa";
		}
		if(random == 3){
			animeName = "lose_oops_anime_1_ssa";
		}

		loose_bye_anime.Animation = SsAssetDatabase.C.GetAnime (animeName);
		loose_bye_anime.AnimFrame = 0;
		loose_bye_anime.AnimationFinished = OffBye;
		loose_bye_anime.gameObject.SetActive(true);

		loose_bye_anime.Play ();

	}

	void OffBye(SsSprite sss){
		loose_bye_anime.gameObject.SetActive (false);
	}

	void syotenFalse(SsSprite sss){
		fall_p1_anime.gameObject.SetActive(false);
	}

	/// <summary>
	/// Like FallEffectPlayer, but the offset is 60 instead of 200 and there is no syoten clip.
	/// </summary>
	void GiriFallEffectPlayer(SsSprite input){
		PanelSpriteStudio.C.OnPlayerSpeedZERO ();
		SSP.Animation = SsAssetDatabase.C.GetAnime(_fallEffect);
		sspart.OnPartGet();
		SSP.PlayCount = 1;
		transform.AddLocalPositionX(60);
		SSP.AnimationFinished = PositionResetPlayer;
		SSP.Play ();
		Sibuki.C.OnsibukiTrue();

		Mizusibuki ();
	}

	/// <summary>
	/// Enemy version: stops the enemy's speed, hides the effects and skips Sibuki.
	/// </summary>
	void FallEffectEnemy(SsSprite input){
		PanelSpriteStudio.C.OnEnemySpeedZERO ();
		SSP.Animation = SsAssetDatabase.C.GetAnime(_fallEffect);
		sspart.OnPartGet();
		SSP.PlayCount = 1;
		transform.AddLocalPositionX(200);
		SSP.AnimationFinished = PositionResetEnemy;
		SSP.Play ();
		BrakeEffectStop ();

		Mizusibuki ();
	}

	void Mizusibuki(){
		mizusibuki.gameObject.SetActive (true);
		// Resetting AnimFrame to 0 before Play restarts the splash even if it is mid-clip.
		mizusibuki.GetComponent<SsSprite> ().AnimFrame = 0;
		mizusibuki.GetComponent<SsSprite> ().Play ();
	}

	void MizusibukiFalse(SsSprite sss){
		mizusibuki.gameObject.SetActive (false);
	}

	void PositionResetPlayer(SsSprite input){
		PositionReset ();
	}
	void PositionResetEnemy(SsSprite sss){
		PositionReset ();
	}
	/// <summary>
	/// Only Y returns to default_Y. The X offset from the fall effect stays until the next Reset.
	/// </summary>
	void PositionReset(){
		transform.LocalPosition(transform.localPosition.x,default_Y);
	}
}
