/*
 * Runs a race between a player runner and an enemy runner toward the limit position gake_point.
 * Update moves both transforms along local X every frame by their speeds, while coroutines started
 * by OnStartRun change those speeds each frame. The player slows when OnNormalBrake or
 * OnCrazyBrake sets a negative acceleration. The enemy brakes when EnemyRandomBrake predicts that
 * its stopping distance reaches a target point. When a runner stops, OnPlayerSpeedZERO or
 * OnEnemySpeedZERO shows its distance label, and once both have stopped GakeJudge picks win, loss,
 * draw and bonus. SetSpeed must run before OnStartRun, and OnReset clears state between races.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PanelSpriteStudio : MonoBehaviour
{

	/// <summary>
	/// Singleton set in Awake; other classes reach the panel through it, and Awake asserts before
	/// overwriting it.
	/// </summary>
	public static PanelSpriteStudio C;

	public PlayerEnemy Player;
	public PlayerEnemy Enemy;

	private Transform P_transform;
	private Transform E_transform;

	float P_MaxSpeed = 20f;
	float P_Speed;
	float P_StartSpeed;
	float P_AddSpeed;
	float P_Brake = 0.5f;
	float P_Brake_init = 0.5f;
	float E_MaxSpeed = 20f;
	float E_Speed;
	float E_StartSpeed;
	float E_AddSpeed;
	float E_Brake = 1f;
	public float _SpeedAddPlusP = 5f;
	public float _SpeedAddPlusE = 5f;
	/// <summary>
	/// Proportional growth per frame (P_Speed += P_Speed * SpeedAddPlusP). OnStartRun sets it from
	/// _SpeedAddPlusP * 0.001, so 5 gives 0.5% per frame. A normal brake sets it to 0 and a crazy
	/// brake sets it to -0.08.
	/// </summary>
	float SpeedAddPlusP = 0.004f;
	float SpeedAddPlusE = 0.004f;
	List<float> yuka = new List<float>();

	public GameObject P_Effect;
	private Transform PE_transform;
	public GameObject E_Effect;
	private Transform EE_transform;
	public chara_start_wait_anime flagger;
	public UILabel PlayerDistance;
	public UILabel EnemyDistance;
	public UISprite RedLine2;
	public SsSprite lose_boss;
	public Transform[] game_line_bp;
	public Transform game_line_bp_2;
	public UILabel game_line_label;
	public bool haikeiTap;
	bool win;
	public int gake_point = 12020;
	int mode;
	public bool DebugWin;
	/// <summary>
	/// Toggles between 0 and 1 and indexes game_line_bp. After each brake it points at the older
	/// marker, so game_line_bp[1 - P_brakeFlg] holds the latest brake spot.
	/// </summary>
	int P_brakeFlg = 1;
	/// <summary>
	/// True while judging is closed. OnStartRun clears it, and Win or Loose sets it again, so
	/// GakeJudge acts at most once per run.
	/// </summary>
	bool JudgeMent = true;
	public float speedLess = 8;
	/// <summary>
	/// Lower bound on braking acceleration per frame, applied before brakeFactor in PlayerRun and
	/// TutorialRun.
	/// </summary>
	float DecAddMax = -0.44f;
	public System.Action AcPlayerSpeedZERO = ()=>{return;} ;
	/// <summary>
	/// Per-area stop-point threshold used by EnemyRandomBrake outside Japanese mode; indexed by
	/// area number 0–6.
	/// </summary>
	int[] StopPlus = new int[]{ -10,-15,-10,-8,-2,0,-10};

	void Awake()
	{
		DebugCommon.Assert(C!=null,"static設定2つめ"+this.gameObject.name);

		C = this;
		
		P_transform = Player.transform;
		E_transform = Enemy.transform;
		
		PE_transform = P_Effect.transform;
		EE_transform = E_Effect.transform;

		yuka.Add(1f);
		yuka.Add(1f);
		yuka.Add(1f);
		yuka.Add(1f);
		yuka.Add(1f);
		yuka.Add(1f);
		yuka.Add(1f);
		Player.OnPlayerListSet();
		
		// The per-area table replaces the inspector value of gake_point, so GetAreaNo must return
		// 0–6.
		int[] gake_points = new int[]{11840,12020,11938,11840,11791,11763,11840};
		gake_point = gake_points[Save.C.GetAreaNo()];
		
	}

	void OnEnable()
	{
		// Save stores the current player 1-based, while CharNo is 0-based.
		Player.CharNo = Save.C.GetCurrentPlayer()-1;
		Player.CharSet();
		Enemy.OnEnemyStartChar();
		Enemy.OnEnemyListSet();
		BrakeLineReset();
		// In Japanese mode the marker label keeps its existing text.
		if(State.C.japanese)return;
		game_line_label.text = "◀prev brake point";
	}

	public void Start()
	{
		lose_boss.gameObject.SetActive(false);
		// lose_boss hides itself again after each playback started by DistanceJudge.
		lose_boss.AnimationFinished = (SS)=>{
			SS.gameObject.SetActive(false);
		};
	}
	
	void Update()
	{
		// Movement is per frame, not per second, so speeds are units per frame. Multiplying by
		// timeScale makes slow motion slow the runners, and timeScale 0 freezes them.
		P_transform.AddLocalPositionX(P_Speed * Time.timeScale);
		E_transform.AddLocalPositionX(E_Speed * Time.timeScale);
	}
	
	public void SetSpeed()
	{
		OnPlayerSpeedSet();
		OnEnemySpeedSet();
	}
	
	public void OnReset()
	{
		CameraView.C.SetLineDistance(true);
		P_Speed = 0;
		E_Speed = 0;
		// Stops the run, brake and tutorial coroutines of a race still in progress.
		StopAllCoroutines();
		flagger.OnFlagWait();
		Player.BrakeTime = 0f;
		Enemy.BrakeTime = 0f;
		// After a win all brake markers are cleared. Otherwise the older marker is parked at -2400
		// and game_line_bp_2 takes the latest brake position, which is the spot the label calls
		// the previous brake point.
		if(win)
		{
			win = false;
			BrakeLineReset ();
		}
		else
		{
			game_line_bp[P_brakeFlg].LocalPositionX(-2400);
			game_line_bp_2.LocalPositionX(game_line_bp[1-P_brakeFlg].localPosition.x);
		}
		PlayerDistance.gameObject.SetActive(false);
		EnemyDistance.gameObject.SetActive(false);
		RedLine2.gameObject.SetActive(false);
		PanelStage.C.OnAudienceRest();
		int AreaNo = Save.C.GetAreaNo();
		// The debug enemy override applies only in areas 1–4.
		if(DebugEnemySelect.C && DebugEnemySelect.C.EnemyNo > 0 && AreaNo < 5 && AreaNo != 0)
		{
			Enemy.CharNo = DebugEnemySelect.C.EnemyNo-1;
		}
		BGM.C.OnBossBgmCheck();
		BrakeNormal.C.OnShow();
		if(Save.C.GetCrazy()>0)BrakeCrazy.C.OnShow();
		PE_transform.ScaleSet(1f,1f);
	}
	
	public void OnPlayerSpeedSet()
	{
		P_Brake_init = Save.C.GetNightmare()?150f:200f;
		// Example: character speed 50, speed level 2, CharNo 0 gives (50 + 2 * 8) * 0.2 = 13.2.
		// Start speed is 40–50% of this, and P_Brake is 200 * 0.002 = 0.4 at brake level 0 (0.3 in
		// nightmare).
		P_MaxSpeed = ((Player.Char.speed)+(Save.C.GetSpeed()*(Player.CharNo+8))) *0.2f;
		P_StartSpeed = P_MaxSpeed * (0.5f - UnityEngine.Random.Range(0f, 0.1f));
		P_Brake = P_Brake_init * 0.002f *(Save.C.GetBrake()*0.1f+1f);
	}
	public void OnEnemySpeedSet()
	{
		// Nightmare raises the enemy scale from 0.2 to 0.3. EnemyMode then picks the index into
		// the enemy's StopPoint table.
		E_MaxSpeed = (Enemy.Char.speed)*(Save.C.GetNightmare()?0.3f:0.2f);
		E_StartSpeed = E_MaxSpeed * (0.5f - UnityEngine.Random.Range(0f, 0.1f));
		EnemyMode();
	}

	public void OnStartRun()
	{
		CameraView.C.SetLineDistance(false);
		JudgeMent = false;
		SpeedAddPlusP = (_SpeedAddPlusP*0.001f);
		SpeedAddPlusE = (_SpeedAddPlusE*0.001f);
		// speedLess 8 starts each runner at 80% of its start speed. The player accelerates by
		// 0.03% of character speed per frame, and the enemy by 0.1% of its max speed.
		P_Speed = P_StartSpeed * speedLess*0.1f;
		P_AddSpeed = Player.Char.speed * 0.0003f;
		E_AddSpeed = E_MaxSpeed * 0.001f;
		E_Speed = E_StartSpeed * speedLess*0.1f;
		BrakeNormal.C.OnBoxEnable();
		if(Save.C.GetCrazy()>0)BrakeCrazy.C.OnBoxEnable();
		StartCoroutine("EnemyRun");
		StartCoroutine("EnemyRandomBrake");
		// The tutorial replaces PlayerRun with TutorialRun, which keeps its own tuning and always
		// ends safely.
		if(PlayTutorial.C == true)
		{
			StartCoroutine("TutorialRun");
			StartCoroutine("TutorialRun2");
		}
		else StartCoroutine("PlayerRun");
	}

	public void OnNormalBrake()
	{
		SpeedAddPlusP = 0f;
		// PlayerRun clamps this to DecAddMax and multiplies it by the brake level factor.
		P_AddSpeed = -P_Brake;
		Player.OnBrakeAnime();
		Player.BrakeTime = Time.deltaTime;
		P_BrakeSpot(game_line_bp[P_brakeFlg]);
		BrakeJugde ();
	}
	private void BrakeJugde()
	{
		// Enemy.BrakeTime is above zero only after EnemyBrake, so the late-brake animation plays
		// only when the enemy braked first.
		if(Enemy.BrakeTime>0f)latebrake_anime.C.Play();
	}
	
	private void P_BrakeSpot(Transform spot)
	{
		// The marker X is the player X offset by LayerJimen's local X, which gakehosei sets per
		// area.
		spot.LocalPositionX((P_transform.localPosition.x)-PanelStage.C.LayerJimen.localPosition.x);
		P_brakeFlg = 1-P_brakeFlg;
	}
	private IEnumerator BrakeSpotLong(GameObject spot)
	{
		while(true)
		{
			// Stretches the spot's X scale from its own position to the runner each frame. It
			// stops once speed is at most 1 or the runner passes gake_point.
			spot.transform.ScaleX(P_transform.localPosition.x - spot.transform.localPosition.x);
			if(1f<P_Speed && gake_point>P_transform.localPosition.x)yield return null;
			else yield break;
		}
	}
	
	public void OnCrazyBrake()
	{
		Player.OnDeadheatAnime();
		P_BrakeSpot(game_line_bp[P_brakeFlg]);
		BrakeJugde ();
		// In the tutorial a crazy brake only animates and marks the spot. Otherwise speed drops to
		// 28% at once, and then loses 0.1 plus 8% of itself every frame.
		if(PlayTutorial.C)return;
		P_AddSpeed = -0.1f;
		P_Speed *= 0.28f;
		SpeedAddPlusP = -0.08f;
	}
	
	void EnemyBrake()
	{
		SpeedAddPlusE = 0f;
		// E_Brake is 1, so the enemy loses 1 unit per frame with no growth term.
		E_AddSpeed = -E_Brake;
		Enemy.OnBrakeAnime();
		SE.C.SEbrake.Play();
		Enemy.BrakeTime = Time.deltaTime;
	}
	private void E_BrakeSpot(GameObject spot)
	{
		spot.transform.LocalPositionX((E_transform.localPosition.x)-50f);
	}
	private IEnumerator E_BrakeSpotLong(GameObject spot)
	{
		while(true)
		{
			spot.transform.ScaleX(E_transform.localPosition.x - spot.transform.localPosition.x);
			if(1f<E_Speed && gake_point>E_transform.localPosition.x)yield return null;
			else yield break;
		}
	}
	
	IEnumerator PlayerRun()
	{
		// Brake level 3 gives 1.3, so a -0.4 brake removes 0.52 per frame at timescale 1.
		float brakeFactor = (Save.C.GetBrake()*0.1f+1f);
		while(true)
		{
			float timescale = Time.timeScale;
			if(P_AddSpeed <0f)
			{
				if(P_AddSpeed < DecAddMax)
				{
					P_AddSpeed = DecAddMax;
				}
				P_Speed += P_AddSpeed * brakeFactor * timescale;
			}
			else P_Speed+= P_AddSpeed * timescale;
			P_Speed += (P_Speed * SpeedAddPlusP * timescale);
			// The effect scale follows speed: speed 20 gives 20 * 0.05 + 1 = 2.
			float temp = (P_Speed*0.05f)+1f;
			PE_transform.ScaleSet(temp,temp);
			if(P_transform.localPosition.x > gake_point)
			{
				AcPlayerSpeedZERO();
				Save.C.ReleseSlowmotion();
				// Threshold is 5 plus brakeFactor, for example 6.3 at brake level 3. Below it the
				// player is pinned at gake_point; at or above it the player falls.
				if(P_Speed <5f + brakeFactor)
				{
					P_Speed = 0.000001f;
					P_transform.LocalPositionX(gake_point);
					// Range(11,111) yields 11–110. With luck 0, luk is 30, so 20 of the 100 values
					// (20%) give the safe animation, and each luck point adds 4%.
					int rnd = UnityEngine.Random.Range(11,111);
					int luk = 30 + Save.C.GetLuck()*4;
					if(rnd <= luk)
					{
						Player.OnGakeSafeAnime();
					}
					else
					{
						P_transform.AddLocalPositionX(5f);
						Player.OnGakeOutAnime();
					}
				}
				else Player.OnFallPlayerAnime();
				yield break;
			}
			else if(P_Speed <= 0f)
			{
				AcPlayerSpeedZERO();
				Player.OnWaitAnime();
				// Stopping before gake_point goes through OnPlayerSpeedZERO, which leads to
				// judging. The gake_point branch above only invokes AcPlayerSpeedZERO.
				OnPlayerSpeedZERO();
				yield break;
			}
			else yield return null;
		}
	}

	IEnumerator TutorialRun()
	{
		float brakeFactor = 1.1f;
		P_MaxSpeed = 18;
		P_Brake = 0.4f;
		P_StartSpeed = 9;
		while(true)
		{
			float timescale = Time.timeScale;
			if(P_AddSpeed <0f)
			{
				if(P_AddSpeed < DecAddMax)
				{
					P_AddSpeed = DecAddMax;
				}
				
				P_Speed += P_AddSpeed * brakeFactor * timescale;
			}
			else P_Speed+= P_AddSpeed * timescale;
			P_Speed += (P_Speed * SpeedAddPlusP * timescale);
			// Speed is floored at 1.5, so the tutorial runner cannot stop before gake_point.
			if(P_Speed <= 0f)
			{
				P_Speed = 1.5f;
			}
			float temp = (P_Speed*0.05f)+1f;
			PE_transform.ScaleSet(temp,temp);
			if(P_transform.localPosition.x > gake_point)
			{
				AcPlayerSpeedZERO();
				Save.C.ReleseSlowmotion();
				P_Speed = 0.000001f;
				P_transform.LocalPositionX(gake_point);
				Player.OnGakeSafeAnime();
				GameMaster.C.SetTutorialNext();
				yield break;
			}
			else yield return null;
		}
	}
	
	IEnumerator TutorialRun2()
	{
		while(true)
		{
			// TutorialRun2 and TutorialRun3 watch fixed X thresholds in turn to advance the
			// tutorial steps.
			if(P_transform.localPosition.x > 11150f)
			{
				PlayTutorial.C.next7();
				StartCoroutine("TutorialRun3");
				yield break;
			}
			else yield return null;
		}
	}
	IEnumerator TutorialRun3()
	{
		while(true)
		{
			if(P_transform.localPosition.x > 11880f)
			{
				GameMaster.C.SetTutorialNext();
				yield break;
			}
			else yield return null;
		}
	}
	
	IEnumerator EnemyRun()
	{
		while(true)
		{
			float timescale = Time.timeScale;
			E_Speed+= E_AddSpeed * timescale;
			E_Speed += (E_Speed * SpeedAddPlusE * timescale);
			float temp = (E_Speed*0.05f)+1f;
			EE_transform.ScaleSet(temp,temp);
			if(E_transform.localPosition.x > gake_point)
			{
				// Area 5 and CharNo 32 stop safely at gake_point. CharNo 7 is pinned just past it
				// and the loop keeps running, and every other enemy falls.
				if(Save.C.GetAreaNo()==5 || Enemy.CharNo==32)
				{
					E_Speed = 0.000001f;
					E_transform.LocalPositionX(gake_point);
					Enemy.OnGodGakeSafeAnime();
					yield break;
				}
				else if(Enemy.CharNo==7)
				{
					E_transform.LocalPositionX(gake_point+0.1f);
					yield return null;
				}
				else
				{
					Enemy.OnFallEnemyAnime();
					yield break;
				}
			}
			// Reaching zero speed goes through OnEnemySpeedZERO. The fall branch above ends
			// without it.
			if(E_Speed <= 0f)
			{
				Enemy.OnWaitAnime();
				OnEnemySpeedZERO();
				yield break;
			}
			yield return null;
		}
	}

	void EnemyMode()
	{
		// mode is 0–19, plus 20 when Range(1,11) (1–10) is at most the area number. Area 3 gives a
		// 30% chance of 20–39, so StopPoint needs 40 entries.
		mode = UnityEngine.Random.Range(0, 20);
		if(UnityEngine.Random.Range(1, 11)<=Save.C.GetAreaNo())
		{
			mode+=20;
		}
	}

	IEnumerator EnemyRandomBrake()
	{
		float E_BrakeM = E_Brake;
		int StopPoint = Enemy.Char.StopPoint[mode];
		if(State.C.japanese==false)
		{
			// Lowering StopPoint by 2 moves the braking target 20 units closer to gake_point.
			if(StopPoint > StopPlus[Save.C.GetAreaNo()])StopPoint-=2;
		}
		if(DebugEnemySelect.C != null)DebugEnemySelect.C.DebugExcel = StopPoint;
		// Target position: StopPoint 10 gives 11626.
		float Chicken = 11726f-StopPoint*10f;
		float PosX;
		float GoalFrame;
		float GoalDistance;
		while(true)
		{
			PosX = E_transform.localPosition.x;
			if(PosX >= gake_point)yield break;
			// With constant deceleration b, stopping from speed v takes n = floor(v / b) frames
			// and covers b * n(n + 1) / 2. For v = 10 and b = 1 that is 10 frames and 55 units.
			// Braking starts once the room left, minus three frames of travel, falls below that.
			GoalFrame = (int)(E_Speed / E_BrakeM);
			GoalDistance = E_BrakeM * (GoalFrame * ( 1f + GoalFrame) / 2f);
			if(Chicken - PosX - E_Speed*3f < GoalDistance)
			{
				EnemyBrake();
				yield break;
			}
			else yield return null;
		}
	}
	
	private void GakeJudge()
	{
		// Runs only between OnStartRun and the first result.
		if(JudgeMent)return;
		if(P_transform.localPosition.x > gake_point)
		{
			Loose();
		}
		else if(E_transform.localPosition.x > gake_point)
		{
			Win();
			if(!CameraResult.C.GiriGiriBonus) CrazyBonusJudge();
		}
		else
		{
			DistanceJudge();
		}
	}

	private void DistanceJudge()
	{
		// A tie in position counts as a player win.
		if(P_transform.localPosition.x >= E_transform.localPosition.x)
		{
			Win();
			Enemy.OnLooseAnime();
			if(Enemy.OnBossCheck())
			{
				lose_boss.gameObject.SetActive(true);
				lose_boss.AnimFrame = 0;
				lose_boss.Play();
			}
			BonusJudge();
		}
		else 
		{
			Player.OnLooseAnime();
			Loose();
		}
	}
	private void BonusJudge()
	{
		// Bonus priority: GiriGiri excludes the others, and crazy excludes dead heat.
		if(CameraResult.C.GiriGiriBonus)return;
		CrazyBonusJudge();
		if(CameraResult.C.CrazyBonus)return;
		DeadHeatJudge();
	}
		private void DeadHeatJudge()
		{
			// The player must lead by less than 200 units.
			if((P_transform.localPosition.x - E_transform.localPosition.x) < 200f)
			{
				CameraResult.C.OnDeadHeatBonus();
			}
		}

	private void Win()
	{
		win = true;
		JudgeMent = true;
		haikeiTap = false;
		StarsReset();
		CenterPopText.C.StartCoroutine("OnWinAnime");
		Invoke("WinAnime",0.5f);
		Save.C.SetComboPlus1();
	}
	private void WinAnime()
	{
		Player.OnWinAnime();
		PanelStage.C.OnAudienceWin();
	}
	public void OnLose()
	{
		Invoke("Lose",1.5f);
	}
	private void Loose()
	{
		JudgeMent = true;
		haikeiTap = false;
		// DebugWin turns any loss or draw into a win.
		if(DebugWin){Win();return;}
		if(E_transform.localPosition.x > gake_point)
		{
			Draw();
		}
		else
		{
			// Going past gake_point costs two lives instead of one.
			if(P_transform.localPosition.x > gake_point) LifeSave.C.SetLife(-2);
			else LifeSave.C.SetLife(-1);
			StarsReset();
			CenterPopText.C.StartCoroutine("OnLooseAnime");
			Invoke("LooseAnime",2f);
			Save.C.ResetCombo();
		}
	}
	private void LooseAnime()
	{
		PanelStage.C.OnAudienceLoose();
		Enemy.OnWinAnime();
	}
	
	private void Draw()
	{
		if(DebugWin){Win();return;}
		Prize.C.SetPrizeCounter(PrizeFlg.DRAW_TOTAL10,1);
		CenterPopText.C.StartCoroutine("OnDrawAnime");
	}

	private void CrazyBonusJudge()
	{
		// The crazy bonus requires stopping between 11662 and gake_point.
		if(P_transform.localPosition.x > gake_point)return;
		if(P_transform.localPosition.x> 11662f)
		{
			CameraResult.C.OnCrazyBonus();
		}
		
	}

	public void OnPlayerSpeedZERO()
	{
		P_Speed = 0f;
		Save.C.ReleseSlowmotion();
		PlayerDistanceOn();
		// If the enemy is still running, judging waits for OnEnemySpeedZERO, and the camera
		// switches to the enemy after 0.5 s.
		if(E_Speed > 0)Invoke("DelayEnemyFollowCamera",0.5f);
		else GakeJudge();
	}
	private void DelayEnemyFollowCamera()
	{
		CameraView.C.OnEnemyFollow();
	}
	public void PlayerDistanceOn()
	{
		if(P_transform.localPosition.x > gake_point )return;
		PlayerDistance.gameObject.SetActive(true);
		TweenPosition PlayerDistanceTP = PlayerDistance.gameObject.GetComponent<TweenPosition>();
		PlayerDistanceTP.Reset();
		PlayerDistanceTP.Play(true);
		
		// Example: x = 11500 gives (226 * 0.1) truncated to 22, minus 6 = 16, shown as "16m Left!"
		// in English. Negative values show as "+n".
		int PlayerDistanceLeft = DistansLeft(P_transform.localPosition.x)-6;
		Everyplay.SetMetadata("left",PlayerDistanceLeft);
		string LEFT="",END="";
		if (State.C.japanese) { LEFT="残り"; END="m"; }
		else { LEFT=""; END="m Left!"; }
		PlayerDistance.text = (PlayerDistanceLeft>=0)?
			(LEFT + PlayerDistanceLeft + END) : "+" + Mathf.Abs(PlayerDistanceLeft);
		DistanceLineSet();
	}
	public int DistansLeft(float input)
	{
		return (int)((11726f - input)*0.1f);
	}
	public void OnPlayerDistanceOff()
	{
		PlayerDistance.gameObject.SetActive(false);
	}
	
	private void DistanceLineSet()
	{
		// The red line appears only when the player stops at least 55 units short of gake_point.
		if(P_transform.localPosition.x> gake_point-55)return;
		RedLine2.gameObject.SetActive(true);
		RedLine2.gameObject.transform.LocalPositionX(P_transform.localPosition.x);
		StartCoroutine(LineFill());
	}
	IEnumerator LineFill()
	{
		RedLine2.fillAmount = 0f;
		// After 0.5 s, fill rises 0.083 per frame and reaches 1 after 13 frames.
		yield return new WaitForSeconds(0.5f);
		while(true)
		{
			if(RedLine2.fillAmount >=1)yield break;
			RedLine2.fillAmount+=0.083f;
			yield return null;
		}
	}

	public void OnEnemySpeedZERO()
	{
		E_Speed = 0f;
		EnemyDistanceOn();

		// Mirrors OnPlayerSpeedZERO: judging happens only once both speeds are zero.
		if(P_Speed > 0)CameraView.C.OnPlayerFollow();
		else GakeJudge();
	}
	
	public void EnemyDistanceOn()
	{
		if(E_transform.localPosition.x > gake_point )return;
		EnemyDistance.gameObject.SetActive(true);
		TweenPosition EnemyDistanceTP = EnemyDistance.gameObject.GetComponent<TweenPosition>();
		EnemyDistanceTP.Reset();
		EnemyDistanceTP.Play(true);
		
		int EnemyDistanceLeft = DistansLeft(E_transform.localPosition.x)-6;
		string LEFT="",END="";
		if (State.C.japanese) { LEFT="残り"; END="m"; }
		else { LEFT=""; END="m Left!"; }
		EnemyDistance.text = (EnemyDistanceLeft>=0) ? 
			(LEFT+EnemyDistanceLeft+END) : "+" + Mathf.Abs(EnemyDistanceLeft);
	}
	public void OnEnemyDistanceOff()
	{
		EnemyDistance.gameObject.SetActive(false);
	}

	public void OnBossCheck()
	{
		if(Enemy.OnBossCheck())BGM.C.OnBgmPlay(5);
	}
	public bool OnBossCheckEnemy()
	{
		bool check = Enemy.OnBossCheck();
		// Resets the enemy only when it is a boss, and reports whether it was.
		if(check)Enemy.OnEnemyReset();
		return check;
	}
	private void StarsReset()
	{
		if(Enemy.CharNo==7 && Save.C.GetAreaNo()>=1)LeftStars.C.Reset();
	}
	public void OnPlayerAnimeStop()
	{
		Player.SetAnimeStop();
	}
    private void BrakeLineReset()
    {
		// Parks all three brake markers at X -2400, the same value OnReset uses to clear one
		// marker.
		game_line_bp[0].LocalPositionX(-2400);
		game_line_bp[1].LocalPositionX(-2400);
		game_line_bp_2.LocalPositionX(-2400);
    }
}
