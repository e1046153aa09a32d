/*
 * Plays a boss entry sequence. OnBossComming or OnBasanComming picks the animation for Boss_anime,
 * and the BossEntry coroutine then steps through timed stages that drive CameraView and the smoke
 * sprites. Finish callbacks registered in Awake hide each sprite when its animation ends, and the
 * entry smoke's finish starts the end smoke. BossEnsyutu goes back to true on every enable; while
 * it is false, OnBossComming skips the whole sequence and only calls OnEnemyLineSet.
 */
using UnityEngine;
using System.Collections;

public class PanelBoss : MonoBehaviour {
	public static PanelBoss C; //singleton

	public SsSprite Boss_anime;
	public SsSprite Boss_kemuri_entry;
	public SsSprite Boss_kemuri_end;

	[HideInInspector]
	public bool BossEnsyutu = true;	//こいつが主役でもエネミー中心にできるように
	
	#region "MonoBehaviour"

	void Awake() {
		DebugCommon.Assert(C != null, "static設定2つめ" + this.gameObject.name);
		C = this;
		Boss_anime.AnimationFinished           = BossAnimeFinish;           //アニメ終了時イベント登録
		Boss_kemuri_entry.AnimationFinished    = BossKemuriFinish;    //アニメ終了時イベント登録
		Boss_kemuri_end.AnimationFinished = BossKemuriEndFinish; //アニメ終了時イベント登録
		// Reuses OnDisable so all three sprites start inactive until BossEntry switches them on.
		OnDisable();                                             //最初非表示
	}

	void OnEnable() {
		BossEnsyutu = true;
	}

	void OnDisable() {
		Boss_anime.gameObject.SetActive(false);
		Boss_kemuri_entry.gameObject.SetActive(false);
		Boss_kemuri_end.gameObject.SetActive(false);
	}
	
	#endregion

	public void OnBossComming(){
		if (BossEnsyutu) {	//エネミーボス
			Boss_anime.Animation = SsAssetDatabase.C.GetAnime("boss_anime_1_ssa");
			Save.C.SetBoyMeetBoss();	//マイクの初回ボス選出
			CameraView.C.OnBossStart1();
			StartCoroutine(BossEntry());
		} else {
			CameraView.C.OnEnemyLineSet();
		}
	}
	
	public void OnBasanComming(){
		// Forcing BossEnsyutu true here means this path always plays the sequence, even after
		// OnBossComming would have skipped it.
		BossEnsyutu = true;	//バサン
		Boss_anime.Animation = SsAssetDatabase.C.GetAnime("boss_anime_2_ssa");
		CameraView.C.OnBossStart1();
		StartCoroutine(BossEntry());
	}

	/// <summary>
	/// Cumulative timeline: entry smoke at 1 s, OnBossEscape and OnBossStart2 at 1.5 s, boss
	/// animation at 2.5 s, OnEnemyLineSet at 4.5 s, OnBossStart3 at 6.5 s.
	/// </summary>
	IEnumerator BossEntry() {
		yield return new WaitForSeconds(1f);
		Boss_kemuri_entry.gameObject.SetActive(true);
		// Resetting to frame 0 makes the smoke replay from its start each time the sequence runs.
		Boss_kemuri_entry.AnimFrame = 0;
		Boss_kemuri_entry.Play();
		yield return new WaitForSeconds(0.5f);
		chara_start_wait_anime.C.OnBossEscape();
		CameraView.C.OnBossStart2();
		yield return new WaitForSeconds(1f);
		Boss_anime.gameObject.SetActive(true);
		Boss_anime.AnimFrame = 0;
		Boss_anime.Play();
		yield return new WaitForSeconds(2f);
		CameraView.C.OnEnemyLineSet();
		yield return new WaitForSeconds(2f);
		CameraView.C.OnBossStart3();
	}
	private void JumpSE(){
		SE.C.SErun1.Play();
	}
	private void InvokeOff(){
		CancelInvoke();
	}
	//アニメ終了時処理
	private void BossAnimeFinish(SsSprite sss){
		Boss_anime.gameObject.SetActive(false);	//非表示にする
	}
	
	private void BossKemuriFinish(SsSprite sss){
		Boss_kemuri_entry.gameObject.SetActive(false);	//非表示にする
		
		// The end smoke starts only after the entry smoke finishes, so the two never play at once.
		Boss_kemuri_end.gameObject.SetActive(true);
		Boss_kemuri_end.AnimFrame = 0;
		Boss_kemuri_end.Play();
	}
	
	private void BossKemuriEndFinish(SsSprite sss){
		Boss_kemuri_end.gameObject.SetActive(false);	//非表示にする
	}
}
