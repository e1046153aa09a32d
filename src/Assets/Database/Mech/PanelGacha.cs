/*
 * Drives the gacha screen, from the opening animation through the lever pull and a random prize
 * roll to loading the enemy's level and checking for a boss. Control passes mostly by swapping
 * AnimationFinished callbacks on the SsSprite objects and by Invoke or coroutine delays, each step
 * arming the next: GachaStart, GachaWait, OnGachaEnd, then either ItemGo (which loops back to
 * GachaWait through GachaWaitGo) or EnemyGo, GachaGameStart, ScrollIn and BossCheck. From area 5
 * on, OnGachaAnten plays a different animation that finishes into EnemyGoSS and ScrollIn directly.
 * Frame ranges depend on GetNightmare and on GetBackerLevel() being 7 or more.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class PanelGacha : MonoBehaviour {
	public static PanelGacha C; //singleton
	
	public GameObject gacha_hikari;
	
	public GameObject gacha_lever;
	public GameObject gacha_lever_modori;
	
	public GameObject Kami_coment;
	public GameObject HomeButton;
	
	//アニメ
	public SsSprite gacha_start_anime;
	UserdataSS gacha_start_sound;
	public SsSprite gacha_wait_anime;
	public SsSprite gacha_swipe_anime;
	public SsSprite gacha_end_anime;
	public SsSprite gacha_end_item_anime;
	public SsSprite gacha_game_start_anime;
	public SsSprite gacha_end_item_100pp_anime;

	public PlayerEnemy Enemy;
	
	public string _gacha_anten = "gacha_start_anten_anime_1_ssa";
	public string _gacha_kami = "gacha_start_kami_anime_1_ssa";
	public string _gacha_start = "gacha_start_anime_1_ssa";
	/// <summary>
	/// Defaults are no-op lambdas, so GachaWait and OnGachaEnd can call these without a null check;
	/// assign a new action to add behaviour at each wait or each lever pull.
	/// </summary>
	public System.Action waitAction = () => { return; } ;//待機の時に行いたいアクション
	public System.Action GachaAction = () => { return; }; //以下略

	#region "MonoBehaviour"
	void Awake () {
		DebugCommon.Assert(C != null, "static設定2つめ" + this.gameObject.name);
		C = this;

		// In this case Awake returns before gacha_start_sound is looked up, so that field stays
		// unassigned.
		if(State.C.LeftSurvivalEnemy > 0) {
			CameraGacha.C.gameObject.SetActive(false);
			return;
		}
		gacha_start_sound = gacha_start_anime.GetComponent<UserdataSS>(); //待ち時間再生音
	}

	void Start() {
		Set_gacha_start_end_frame();

		if (State.C.japanese) {
			Kami_coment_J();
		} else {
			string kami = "Show your\ncourage!";
			// Area 0 shows no comment text, and only the English branch also sets the label scale
			// to 26.
			if(Save.C.GetAreaNo() == 0) {
				kami = string.Empty;
				Kami_coment.transform.ScaleSet(26,26);
			}
			Kami_coment.GetComponent<UILabel>().text = kami;
		}
	}

	void Kami_coment_J() {
		string kami = "次はこいつが\n相手じゃ!!";
		if (Save.C.GetAreaNo() == 0) {
			kami = string.Empty;
		}
		Kami_coment.GetComponent<UILabel>().text = kami;
	}

	/// <summary>
	/// Defaults: game start 24–47 and end 34–67; nightmare uses 0–23 and 0–33. Backer level 7 or
	/// more shifts only the end range by 68 (34–67 becomes 102–135, nightmare 0–33 becomes 68–101)
	/// and sets fixed item and wait ranges.
	/// </summary>
	void Set_gacha_start_end_frame() {
		int start = 24;
		int end = 47;
		int start2 = 34;
		int end2 = 67;

		//ナイトメアの場合
		if(Save.C.GetNightmare()) {
			start = 0;
			end = 23;
			start2 = 0;
			end2 = 33;
		}
		//ゴールドレバー
		if(Save.C.GetBackerLevel() >= 7){
			start2 += 68;
			end2 += 68;
			gacha_end_item_anime._endAnimeFrame = 150;
			gacha_end_item_anime._startAnimeFrame = 75;
			gacha_wait_anime._endAnimeFrame =  78;
			gacha_wait_anime._startAnimeFrame =  39;
		}
		
		gacha_game_start_anime._endAnimeFrame = end;
		gacha_game_start_anime._startAnimeFrame = start;
		gacha_end_anime._endAnimeFrame = end2;
		gacha_end_anime._startAnimeFrame = start2;
	}
	#endregion

	public void OnGachaAnetenRestart() {
		CameraGacha.C.gameObject.SetActive(true);
		gacha_start_anime.AnimationFinished = null;
		gacha_start_anime.Animation = SsAssetDatabase.C.GetAnime(_gacha_anten);
		gacha_start_sound.OnPartGet(); //音再生
	}

	/// <summary>
	/// Worked ranges: normal 95–189 (gold 287–381), nightmare 0–95 (gold 192–287); the current
	/// frame is also set to the range start.
	/// </summary>
	void gacha_start_anime_frame(){
		int startFrame = 0;
		if(Save.C.GetBackerLevel() >= 7){
			startFrame = 192;	//ゴールドレバー
		}
		//ナイトメアの場合
		if(Save.C.GetNightmare()) {
			gacha_start_anime._endAnimeFrame = 95 + startFrame;
			gacha_start_anime._startAnimeFrame = 0 + startFrame;
			gacha_start_anime._animeFrame = 0 + startFrame;
		} else {
			gacha_start_anime._endAnimeFrame = 189 + startFrame;
			gacha_start_anime._startAnimeFrame = 95 + startFrame;
			gacha_start_anime._animeFrame = 95 + startFrame;
		}
	}

	/// <summary>
	/// In area 5 with BossEnsyutu false, no animation plays and Bosscheck runs at once. Otherwise,
	/// from area 5 on, the comment is shown from 0.8 s to 1.6 s and EnemyGoSS is armed after 0.01
	/// s; below area 5, the anten animation finishes into GachaStart.
	/// </summary>
	public void OnGachaAnten() {
		CameraGacha.C.gameObject.SetActive(true);
		if(Save.C.GetAreaNo() == 5 && ! PanelBoss.C.BossEnsyutu) { //最終エリアボス出現しない時
			Bosscheck();
		} else {
			gacha_start_anime.gameObject.SetActive(true);
			if(Save.C.GetAreaNo() >= 5) {
				// The callback is cleared before the animation is swapped, so nothing fires until
				// Kamitest attaches EnemyGoSS.
				gacha_start_anime.AnimationFinished = null;
				gacha_start_anime.AnimFrame = 0;
				gacha_start_anime.Pause();
				gacha_start_anime.Animation = SsAssetDatabase.C.GetAnime(_gacha_kami);
				
				//アニメフレーム
				gacha_start_anime_frame();
				
				Invoke("Kami_comentTrue", 0.8f);
				Invoke("Kami_comentFalse", 1.6f);
				Invoke("Kamitest", 0.01f); //条件待機分ディレイ
				
			} else {
				gacha_start_anime.Animation = SsAssetDatabase.C.GetAnime(_gacha_anten);
				gacha_start_anime.AnimationFinished = GachaStart;
			}
			
			gacha_start_anime.Play();
			
			//アンテナの再生音
			gacha_start_sound.OnPartGet();
		}
	}

	void Kamitest( ) {
		gacha_start_anime.AnimationFinished = EnemyGoSS;
	}

	void Kami_comentTrue(){
		Kami_coment.SetActive(true);	//アンテナ終わり時点での表示
	}
	void Kami_comentFalse(){
		Kami_coment.SetActive(false);	//アンテナ終わり時点での非表示
	}

	//アンテナ→ガチャ準備
	void GachaStart(SsSprite sss) {
		gacha_start_anime.AnimFrame = gacha_start_anime._startAnimeFrame;
		gacha_start_anime.Animation = SsAssetDatabase.C.GetAnime(_gacha_start);
		if(Save.C.GetBackerLevel() >= 7){
			gacha_start_anime._endAnimeFrame =  62;	//ゴールドレバー
			gacha_start_anime._startAnimeFrame =  33;
		} else {
			gacha_start_anime._endAnimeFrame =  30;
			gacha_start_anime._startAnimeFrame =  0;
		}
		//アンテナの再生音
		gacha_start_sound.OnPartGet();
		gacha_start_anime.AnimationFinished = GachaWait;
		gacha_start_anime.Play();
	}

	//ガチャ待機
	void GachaWait(SsSprite sss) {
		waitAction();
		gacha_end_item_anime.gameObject.SetActive(false);
		gacha_end_item_100pp_anime.gameObject.SetActive(false);
		gacha_lever.transform.LocalRotationZ(0);
		gacha_lever.SetActive(true);	//グラレバを出せるように常時表示
		
		gacha_start_anime.gameObject.SetActive(false);
		gacha_start_anime.AnimFrame = 0;
		gacha_wait_anime.gameObject.SetActive(true);
		gacha_swipe_anime.gameObject.SetActive(true);
		gacha_hikari.SetActive(true);
		
		gacha_wait_anime.AnimFrame =  gacha_wait_anime._startAnimeFrame;
		gacha_wait_anime.Play();
		
		Kami_coment.SetActive(true);
		
		if(!PlayTutorial.C) { HomeButton.gameObject.SetActive(true); }
		
		GameMaster.C.SetTutorialNext(); //-1:チュートリアル目標スイング待ち
	}
	#region "game_end"
	//レバーを引いた
	public void OnGachaEnd() {
		GachaAction(); //以下略
		if(PlayTutorial.C) {
			EnemyGo(); //リアルゲー画面への繋ぎ
		} else {
			int range = 101;
			if(Save.C.GetBackerLevel() >= 7){
				range = 91;	//ゴールドレバー
			}
			int x = Random.Range(1, range - Save.C.GetLuck());
			if( x <= 2) {
				ItemSet("gacha_end_item_life_anime_1_ssa");
				LifeSave.C.SetLife(1);
				ItemGo(); //ガチャプレートを隠してクレジットを
			} else if (x <= 5) {
				ItemSet("gacha_end_item_cb_anime_1_ssa");
				Save.C.SetCrazy(1);
				BrakeCrazy.C.OnCrazyDisp();
				ItemGo(); //ガチャプレートを隠
			} else if (x <= 7) {
				ItemSet("gacha_end_item_300pp_anime_1_ssa");
				Save.C.SetPoint(300);
				ItemGo();
			} else if (x <= 10) {
				ItemSet("gacha_end_item_100pp_anime_1_ssa");
				Save.C.SetPoint(100);
				ItemGo();
			} else {
				EnemyGo();
			}
		}
	}

	//プレート下のアイテムセット
	void ItemSet(string input) {
		gacha_end_item_100pp_anime.Animation = SsAssetDatabase.C.GetAnime(input);
		//ガチャプレートが隠れるの待ちディレイ
		Invoke("ItemPlay", 0.5f);
	}
	//プレートを隠してアイテムを出してクレジットを
	void ItemPlay() {
		gacha_end_item_100pp_anime.gameObject.SetActive(true);
		gacha_end_item_100pp_anime.GetComponent<UserdataSS>().OnPartGet(); //音再生
		gacha_end_item_100pp_anime.AnimFrame = gacha_end_item_100pp_anime._startAnimeFrame;
		gacha_end_item_100pp_anime.Play();
	}

	//アイテム拾えたとき、ラストフレームになって待機判定が復活するためここで切る
	//プレートを隠してアイテムを出してクレジットを
	void ItemGo() {
		CancelInvoke("GachaWaitGo");
		gacha_end_item_100pp_anime.gameObject.SetActive(false);
		gacha_end_item_anime.gameObject.SetActive(true);
		gacha_wait_anime.gameObject.SetActive(false);
		gacha_swipe_anime.gameObject.SetActive(false);
		gacha_hikari.SetActive(false);
		
		Invoke("GachaWaitGo",2.7f);
		
		gacha_end_item_anime.AnimFrame = gacha_end_item_anime._startAnimeFrame;
		gacha_end_item_anime.Play();
		
		Kami_coment.SetActive(false);
		
		gacha_lever.transform.LocalRotationZ(0);
		Invoke("LeverOn", 0.7f);
	}
	void LeverOn() {
		gacha_lever.SetActive(true);
	}

	void GachaWaitGo() {
		//クレジットが表示される間に次のゲームアニメ再生してループ
		GachaWait(gacha_end_anime);
	}
	
	//抽選後
	void EnemyGoSS(SsSprite sss) {
		StartCoroutine(ScrollIn());
		Invoke("EnemyGoSSDelay", 1f);
	}
	void EnemyGoSSDelay() {
		gacha_start_anime.gameObject.SetActive(false);
	}
	/// <summary>
	/// Cancelling GachaWaitGo keeps a return scheduled by an earlier prize from reopening the wait
	/// loop once the roll has gone to the enemy.
	/// </summary>
	void EnemyGo() {
		//成功判定させないように
		CancelInvoke("GachaWaitGo");
		
		gacha_lever.SetActive(false);
		HomeButton.gameObject.SetActive(false);
		
		gacha_end_anime.gameObject.SetActive(true);
		gacha_end_item_anime.gameObject.SetActive(false);
		gacha_wait_anime.gameObject.SetActive(false);
		gacha_swipe_anime.gameObject.SetActive(false);
		gacha_hikari.SetActive(false);
		
		gacha_end_anime.AnimationFinished = GachaGameStart;
		gacha_end_anime.AnimFrame = gacha_end_anime._startAnimeFrame;
		gacha_end_anime.Play();
		
		Kami_coment.SetActive(false);
		
		StartCoroutine(UnkoVolcano());
		
		GameMaster.C.SetTutorialNext(); //-1:チュートリアル抽選待ち
	}
	
	/// <summary>
	/// Waits one frame at a time until gacha_end_anime reaches frame 14, then ends.
	/// </summary>
	IEnumerator UnkoVolcano() {
		while (true) {
			if (14 <= gacha_end_anime.AnimFrame) {
				yield break; //終了
			}
			yield return null;
		}
	}
	
	void GachaGameStart(SsSprite sss) {
		StartCoroutine(ScrollIn());
	}
	
	/// <summary>
	/// The enemy scene is loaded before the 0.8 s wait. The game-start sprite is set to z -1 and
	/// stays there until Bosscheck restores z 0; the end sprite is hidden 0.25 s after it starts
	/// playing.
	/// </summary>
	IEnumerator ScrollIn() {
		EnemyLoad(); //スクロールインの前に持ってくる
		SetAdInit();
		yield return new WaitForSeconds(0.8f);
		System.GC.Collect();
		
		// Recording starts if the switch is on or in any area from 1 up.
		if(Save.C.GetVideoRecSwitch() || Save.C.GetAreaNo() >= 1) {
			Everyplay.StartRecording();
		}
		LeftStars.C.BossLeftActive(!Enemy.OnBossCheck());
		gacha_game_start_anime.gameObject.SetActive(true);
		
		gacha_game_start_anime.AnimationFinished = BossCheck;
		gacha_game_start_anime.AnimFrame = gacha_game_start_anime._startAnimeFrame;
		gacha_game_start_anime.Play();

		//ボス画像を手前に
		gacha_game_start_anime.transform.LocalPositionZ(-1);
		//ボス画像隠す
		yield return new WaitForSeconds(0.25f);
		gacha_end_anime.gameObject.SetActive(false);
	}

	#endregion
	//アドの準備
	public void SetAdInit() {
		// The early returns mean Initialize is called only when ads are supported, none is ready,
		// and initialization has not already happened.
		if (!Advertisement.isSupported) {  //ネットにつながってないハズなので
			return;
		}

		if (Advertisement.IsReady()) { //広告準備されてればスキップ
			return;
		}
		if (Advertisement.isInitialized) { //すでに初期化していれば再初期化スキップ
			return;
		}
		
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false); //ネットにつながってないと処理が止まる
	}
	
	public void EnemyLoad() {
		State.C.SetDatabaseEnemyDeletes();
		// The scene to load is named after Enemy.Char.name and is added to the open scene, not
		// swapped in.
		Application.LoadLevelAdditive(Enemy.Char.name);
	}

	void BossCheck(SsSprite sss) {
		Bosscheck();
	}

	/// <summary>
	/// Also reached directly from OnGachaAnten. A boss whose area-7 stars are above 0 starts the
	/// run at once; any other boss gets PanelBoss's sequence, a rare character gets the Basan
	/// sequence, and everything else starts the run.
	/// </summary>
	void Bosscheck() {
		//ボス画像元の場所に
		gacha_game_start_anime.transform.LocalPositionZ(0);
		gacha_game_start_anime.gameObject.SetActive(false);
		
		if(Enemy.OnBossCheck()){
			//敵星制覇してたらルールソードスキップ
			if(OnBossGetCheck()) {
				OnStartRun();
				return;
			}
			PanelBoss.C.OnBossComming();
			return;
		}
		
		if(Enemy.RareChar) {
			PanelBoss.C.OnBasanComming();
			return;
		}
		
		//発進
		OnStartRun();
	}

	public bool OnBossGetCheck() {
		if(Save.C.GetEnemyStars_Area(7) > 0) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Turning off the gacha camera here ends the gacha screen for every path that reaches the run.
	/// </summary>
	void OnStartRun() {
		CameraView.C.OnEnemyLineSet();
		CameraGacha.C.gameObject.SetActive(false);
	}
}
