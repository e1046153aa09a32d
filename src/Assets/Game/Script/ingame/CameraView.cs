/*
 * Drives the in-game camera. It places the start line, eases the camera toward the player or the
 * enemy, scrolls the background and foreground, and runs zoom and boss camera moves. Reset puts
 * the line at LinePoint and starts following the player. Update then moves the camera each frame
 * while following is on. Other scripts call the On… methods to switch the target, and OnDisable
 * clears any pending invokes, coroutines and the survival flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StartClass
{
	public int start;
	public int end;

	public StartClass ()
	{
	}

	public StartClass (int start, int end)
	{
		this.start = start;
		this.end = end;
	}
}

/// <summary>
/// Start-line ranges, one per area number; OnLineRandom indexes the list with the saved area
/// number.
/// </summary>
public class NewStartLine
{
	public List<StartClass> list = new List<StartClass> ();

	public NewStartLine ()
	{
		list.Add (new StartClass (-274, 5726));  
		list.Add (new StartClass (7226, 7726));  
		list.Add (new StartClass (4726, 5726));  
		list.Add (new StartClass (1726, 4726));
		list.Add (new StartClass (-274, 5726));
		list.Add (new StartClass (-774, 2726));
		list.Add (new StartClass (-774, 5726));
	}
}


public class CameraView : MonoBehaviour
{
	public static CameraView C;
	public GameObject LayerTemae;
	public GameObject Enemy;
	public GameObject Player;
	public SsSprite EnemySprite;
	TweenPosition TPos;
	float OldPosX = 0;
	List<int> StartLine = new List<int> ();
	/// <summary>
	/// Random start-line ranges used by OnLineRandom.
	/// </summary>
	NewStartLine SLine = new NewStartLine ();
	public int LinePoint = 0;
	public Transform WhiteLine;
	public Transform SlowmotionLine;
	public Camera Cam;
	public UILabel LineDistance;
	public bool SuvivalFlg = false;
	public GameObject cb_chara_1_anime;
	public GameObject cb_effect_anime;
	SsSprite cb_chara_1_sss;
	SsSprite cb_effect_sss;
	Transform Chara;
	int CameraDiff;
	bool CameraFollow = false;
	public Renderer haikei;

	int distance = 0;

	void Awake ()
	{
		DebugCommon.Assert (C != null, "static設定2つめ" + gameObject.name);
		C = this;
		StartLine.Add (10726);
		StartLine.Add (9726);
		StartLine.Add (8726);
		StartLine.Add (7726);
		StartLine.Add (6726);
		StartLine.Add (5726);
		StartLine.Add (4726);
		StartLine.Add (3726);
		StartLine.Add (2726);
		StartLine.Add (1726);
		StartLine.Add (726);
		StartLine.Add (-274);
		TPos = GetComponent<TweenPosition> ();
		OldPosX = transform.localPosition.x;
	}

	void Start ()
	{
		Invoke ("OnCrazyAnimeSet", 0.1f);
		Chara = Player.transform;
		cb_chara_1_sss = cb_chara_1_anime.GetComponent<SsSprite> ();
		cb_effect_sss = cb_effect_anime.GetComponent<SsSprite> ();
		cb_effect_sss.AnimFrame = 70;
	}

	public void OnReset ()
	{
		// Reset runs first, so the line and camera are placed even when the gacha step below is
		// skipped.
		Reset ();
		if (SuvivalFlg) {
			return;
		}
		if (Save.C.GetVirginPlay ()) {
			return;
		}
		// The gacha starts one second later, but only when no survival enemies are left.
		if (State.C.LeftSurvivalEnemy == 0) {
			Invoke ("GachaStart", 1f);
		}
		// Once area 0 sets this flag, later calls return early after Reset until OnDisable clears
		// it.
		SuvivalFlg = (Save.C.GetAreaNo () == 0);
	}

	void GachaStart ()
	{
		PanelGacha.C.OnGachaAnten ();
	}

	public void OnDrawReset ()
	{
		Reset ();
		OnEnemyLineSet ();
	}

	void OnDisable ()
	{
		StopAllCoroutines ();
		CancelInvoke ();
		SuvivalFlg = false;
	}

	void Reset ()
	{
		CameraFollow = false;
		Cam.orthographicSize = 1f;
		EnemySprite.Pause ();
  
		Enemy.transform.LocalPositionX (-2000);
		if (Save.C.GetVirginPlay ()) {
			LinePoint = 7726;
		}
		Player.SendMessage ("OnLineSet", LinePoint);
		WhiteLine.localPosition = new Vector3 (LinePoint + 159, -282f, 1);
		distance = PanelSpriteStudio.C.DistansLeft (WhiteLine.localPosition.x);

		if(State.C.japanese){
			LineDistance.text = "崖まで" + distance + "m";
		}else{
			LineDistance.transform.ScaleSet (32f, 32f);
			LineDistance.text = distance + "m to the cliff";
		}

		OnPlayerFollow ();
		// The slow-motion marker sits halfway between the line and 11726. For example, LinePoint
		// 7726 gives diff 2000, so the marker sits at 9726.
		int diff = (11726 - LinePoint) / 2;
		SlowmotionLine.LocalPositionX (LinePoint + diff);

	}

	public void OnEnemyLineSet ()
	{
		Enemy.GetComponent<PlayerEnemy> ().OnLineSet (LinePoint);
		PanelSpriteStudio.C.OnBossCheck ();
 
	}

	public void OnEnemyLoadLineSet ()
	{
		StartCoroutine (EnemyLoadSync ());
	}

	IEnumerator EnemyLoadSync ()
	{
		// Adds the scene named after the enemy character, then places the enemy once loading is
		// done.
		loadsync = Application.LoadLevelAdditiveAsync (Enemy.GetComponent<PlayerEnemy> ().Char.name);
		yield return loadsync;
		OnEnemyLineSet ();
	}

	public void OnLineRandom ()
	{

		int Area = Save.C.GetAreaNo ();
		// Random.Range on ints excludes its max, so with the +1 the line falls in start+1 to end.
		// For area 1 that is 7227 to 7726.
		LinePoint = Random.Range (SLine.list [Area].start, SLine.list [Area].end) + 1;
    

	}

	public void OnPlayerFollow ()
	{		
		// Cancelling the other pending switch means the most recent follow request wins.
		CancelInvoke ("EnemyFollow");
		Invoke ("PlayerFollow", 0.3f);
	}

	void PlayerFollow ()
	{
		CameraChange (Player.transform, 200);
	}

	public void OnEnemyFollow ()
	{	
		CancelInvoke ("PlayerFollow");
		Invoke ("EnemyFollow", 0.7f);
	}

	void EnemyFollow ()
	{
  
		CameraChange (Enemy.transform, 200);

	}

	void CameraChange (Transform tr, int Diff = 200)
	{
		Chara = tr;
		CameraDiff = Diff;
		CameraFollow = true;
	}

	float TemaeX;

	void Update ()
	{

		// Each frame the camera closes a third of the gap to the target x plus CameraDiff. For
		// example, with camera 1000, target 1000 and diff 200, it moves 66.7 toward 1200.
		if (CameraFollow) {
			float lastX = transform.localPosition.x - CameraDiff;
			float x = Chara.localPosition.x;
			x = (x - lastX) / 3;
			transform.localPosition += new Vector3 (x, 0);
		}

		float NowX = transform.localPosition.x;
		float addx = NowX - OldPosX;
		OldPosX = NowX;
		
		// Changing sharedMaterial scrolls every renderer that uses this material.
		haikei.sharedMaterial.SetTextureOffset ("_MainTex", new Vector2 (NowX * 0.001f, 0));
		// Below 10660 the foreground wraps, from 10660 to 11840 it eases to rest, and beyond that
		// it stays put.
		if (transform.localPosition.x < 10660) {
			ParallaxTemae (addx);
		} else if (transform.localPosition.x < 11840) {
			ParallaxTemaeGake ();
		}

	}



	void ParallaxTemae (float input)
	{
		// The foreground drifts against camera motion at 0.7 of its speed.
		TemaeX -= input * 0.7f;
		float x = transform.localPosition.x;
  
  
		float DivX = (x - TemaeX) / 480;

		// Steps TemaeX in whole multiples of 480 so the camera x minus TemaeX stays in 0 to 480,
		// letting a repeating 480-wide layer look endless.
		TemaeX += Mathf.Floor (DivX) * 480;
  
		LayerTemae.transform.LocalPosition (TemaeX);

	}

	void ParallaxTemaeGake ()
	{
		float x = LayerTemae.transform.localPosition.x;
		if (x > 10080) {

			LayerTemae.transform.LocalPosition (10080);

			return;
		}
		// Halves the remaining distance to 10080 each frame, and snaps to 10080 once past it.
		LayerTemae.transform.AddLocalPositionX ((10080 - x) / 2);

	}

	void TweenPosX (float input)
	{
		// Starts from the current position, so the tween continues smoothly from wherever follow
		// left the camera.
		TPos.@from.x = transform.localPosition.x;
		TPos.@from.y = transform.localPosition.y;
		TPos.to.x = input;
		TPos.to.y = 0;
		TPos.Reset ();
		TPos.enabled = true;
	}

	void TweenPosY (float input)
	{
		TPos.@from.x = transform.localPosition.x;
		TPos.@from.y = transform.localPosition.y;
		TPos.to.x = transform.localPosition.x + 30;
		TPos.to.y = input;
		TPos.Reset ();
		TPos.enabled = true;
	}

	public void OnBossStart1 ()
	{
		// Boss intro step 1: lock onto the player with no offset and zoom to 0.7 over 0.3s.
		CameraChange (Player.transform, 0);
		TweenOrthoSize.Begin (gameObject, 0.3f, 0.7f);
	}

	public void OnBossStart2 ()
	{
		// Step 2: tween up to y 88 while drifting 30 to the right.
		TweenPosY (88);
		BGM.C.OnBgmPlay (5);
		SE.C.SErun1.Play ();
	}

	public void OnBossStart3 ()
	{
		// Step 3: restore size 1 and the default 200 offset, and snap y back to 0.
		TweenOrthoSize.Begin (gameObject, 0.3f, 1f);
		CameraChange (Player.transform);
		transform.LocalPositionY (0);
	}

	public void OnWinCamera ()
	{
		CancelInvoke ("EnemyFollow");
		StartCoroutine ("WinCameraTween");
	}

	IEnumerator WinCameraTween ()
	{
		CameraChange (Player.transform, 0);
		yield return new WaitForSeconds (2f);
	}

	public void OnLoseCamera ()
	{
		CancelInvoke ("PlayerFollow");
		CameraChange (Enemy.transform);
	}

	IEnumerator LoseCameraTween ()
	{
		TweenPosX (Enemy.transform.localPosition.x);
		yield return null;
	}

	public void OnCameraZoomUp ()
	{
		// Started and stopped by name, because StopCoroutine by string only stops coroutines
		// started by string.
		StopCoroutine ("CameraZoomOut");
		StartCoroutine ("CameraZoomUp");
	}

	public void OnCameraZoomOut ()
	{
		StopCoroutine ("CameraZoomUp");
		StartCoroutine ("CameraZoomOut");
	}

	IEnumerator CameraZoomUp ()
	{
		Cam.orthographicSize = 1f;
		while (true) {
			if (camera.orthographicSize <= 0.8f) {
				Cam.orthographicSize = 0.8f;
				yield break;
			}
			// Shrinks fast, 0.05 a frame, down to 0.9, then 0.01 a frame until it is clamped at
			// 0.8.
			Cam.orthographicSize -= (Cam.orthographicSize >= 0.9f) ? 0.05f : 0.01f;
			yield return null;
		}
	}

	IEnumerator CameraZoomOut ()
	{
		while (true) {
			if (camera.orthographicSize >= 1f) {
				Cam.orthographicSize = 1f;
				yield break;
			}
			Cam.orthographicSize += 0.01f;
			yield return null;
		}
	}

	void OnCrazyAnimeSet ()
	{
		// Run 0.1s after Start. It loads the current player's animation, parks it at frame 33 and
		// hides both objects until OnCrazyAnimePlay.
		cb_chara_1_sss.Animation = SsAssetDatabase.C.GetAnime ("cb_chara_" + Save.C.GetCurrentPlayer () + "_anime_1_ssa");
		cb_chara_1_sss.AnimFrame = 33;
		cb_chara_1_anime.SetActive (false);
		cb_effect_anime.SetActive (false);

	}

	public void OnCrazyAnimePlay ()
	{
		cb_chara_1_anime.SetActive (true);
		cb_effect_anime.SetActive (true);
		cb_chara_1_sss.AnimFrame = 0;
		cb_effect_sss.AnimFrame = 0;
		cb_chara_1_sss.Play ();
		cb_effect_sss.Play ();
	}

	public void SetLineDistance (bool input)
	{
		LineDistance.gameObject.SetActive (input);
	}

	public int GetDistance ()
	{
		return distance;
	}

	public AsyncOperation loadsync;
}
