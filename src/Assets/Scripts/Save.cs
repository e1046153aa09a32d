/*
 * Stores player progress and settings through ZDatabase's encrypted read and write calls, one key
 * per value, with singleton access through C. Most setters take a delta and clamp the sum, and
 * several getters are one-shot flags that clear themselves when read. Enemy star records live in
 * 34 slots, "poo00" to "poo33": areas 1 to 4 own eight slots each and areas 5 and 6 one each. The
 * cached area number picks the slot for the _Area methods. Point, colon and combo changes are
 * pushed to listeners through the Action fields.
 */
using UnityEngine;
using System;

public class Save : MonoBehaviour
{
	public static Save C;

	// ここからしたがZDatabaseの保存キーになります。名前を変えると挙動がおかしくなるのでお気を付けください
	private const string MuteKey = "mute";				// bool？		無効キー

	private const string LoginBonusDayKey = "bonusday";	// string(日付)	ログインボーナス判定用のキー
	private const string LoginBonusFlgKey = "bonusflg";	// bool？		ログインボーナスが判断され切ったかどうかのキー。一回のログインボーナスチャンスを無くしたいときにいじって下さい

	private const string PointKey = "point";			// int			ポイント。絶対値注意
	private const string BrakeKey = "brake";			// int?			ブレーキ。絶対値注意
	private const string SpeedKey = "speed";			// int?			スピード。絶対値注意
	private const string LuckKey = "luck";				// int?			しあわせ。「ラッキースター」です。絶対値注意
	private const string EvolutionKey = "evolution";	// int?			合体、しん化で使うキー。絶対値注意
	private const string CurrentPlayerKey = "character";// int?			現在のプレイヤーを保管するキー。絶対値注意
	private const string CrazyBrakeRestKey = "crazybrake"; //int?		クレイジーブレーキの残数カウント
	private const string ColonRestKey = "colon";		// int?			フンの残数カウント。絶対値注意
	private const string ColonAmountKey = "colonamount"; // int			累計フン数。絶対値注意
	private const string StageLockKey = "stagelock";	// int?			ステージロック系。絶対値注意
	private const string VirgincharagetKey = "virgincharaget";// bool		いまはつかってません
	private const string VirginMypooKey = "virginmypoo";// bool			おやつのうんちコレクションを解禁したときにnew!を出すためのキー
	private const string UseMoneyKey = "usemoney";		// int			このゲームで使われたお金。絶対値注意
	private const string ComboKey = "combo";            // int?         現在の連勝記録
	private const string ComboMaxKey = "combomax";      // int?         最高連勝記録。絶対値注意
	private const string LifeAdviceKey = "lifeadvice";	// bool			ライフ回復アドバイス用フラグ
	private const string VirginPlayKey = "virginplay";	// bool			ゲーム初プレイ判定用
	private const string BackerPrezentKey = "backerprezent";// bool		特典が配られたかどうかのフラグ
	private const string BackerNameKey = "backername"; // string		Backer特典を配る用の名簿データに登録された名前。絶対値注意
	private const string BackerLevelKey = "backerlevel";// int?		Backer特典を配る用の名簿データに登録されたレベル。絶対値注意
	private const string VideoRecKey = "videoRec";			// bool	動画撮影用モードフラグ
	private const string HiSpeedKey = "hiSpeed";			// bool	1.5倍速フラグ
	private const string LowSpeedKey = "lowSpeed";			// bool	スロウスピードフラグ
	private const string DebugKickStarterKey = "debugKickStarter";// bool? バッカー誰か変えっぞ用フラグ
	private const string NightmareKey = "nightmare";		// bool	悪夢状態時に使う
	private const string YoyakuKey = "yoyaku";				// ぜんぶつかってない
	private const string ApurioKey = "Apurio";				// ぜんぶつかってない
	private const string GloopsKey = "gloops";				// bool	かばん２つめ出た
	private const string AreaNoKey = "areano";				// int
	private const string AdsRecoveryLifeKey = "adsrecoverylife";// bool	広告でLifeを全回復が買われている時はtrue

	public const int CRAZYMAX = 5;
	public const int POINTMAX = 999999;
	public const int COLONMAX = 999;

	/// <summary>
	/// Start as empty delegates so they can be invoked without a null check.
	/// </summary>
	public System.Action<int> PointRefresh = delegate { };
	public System.Action<int> ColonRefresh = delegate { };
	private readonly string CharaTab = "charatab";

	public System.Action<int> AcComboRefresh = delegate { };
	/// <summary>
	/// Cached copy of the stored area number; loaded in Start and kept in step by SetAreaNo.
	/// </summary>
	private int area = 1; 
	/// <summary>
	/// Star quota per area, indexed by area number; indexes 0, 5 and 6 are 0.
	/// </summary>
	public int[] stagenorma = {0, 10, 12, 15, 20, 0, 0}; 

	/// <summary>
	/// Two-digit zero-padded suffix: PooKey(7) gives "poo07".
	/// </summary>
	private static string PooKey(int nth)
	{
		return "poo" + nth.ToString("D2");
	}

	private static string StageStarNormaKey(int nth)
	{
		return "stagestarnorma" + nth.ToString("D2");
	}

	private static string BoyMeetBossKey(int nth)
	{
		return "boymeetboss" + nth.ToString("D2");
	}

	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		SetTimeScaleHi();
		// Loads the area after Awake so the cache starts from saved data, passing 1 as the
		// default.
		area = ZMonoSingleton<ZDatabase>.instance.ReadEncInt (AreaNoKey, 1);
	}

	public int GetAreaNo()
	{
		return area;
	}
	
	public void SetAreaNo(int input)
	{
		// Clamped to 0..6, the index range of stagenorma and ONBOSS_SHOW.
		input = Mathf.Clamp (input, 0, 6);
		area = input;
		ZMonoSingleton<ZDatabase>.instance.WriteEnc (AreaNoKey, input);
	}
	
	public bool GetVideoRecSwitch()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncBool(VideoRecKey, false);
	}
	
	public void SetVideoRecSwitch(bool input)
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(VideoRecKey, input);
	}
	
	public bool GetSirialCode()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncBool (GloopsKey, false);
	}
	
	public void SetSirialCode()
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc (GloopsKey, true);
	}
	
	public bool GetNightmare()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncBool (NightmareKey, false);
	}
	
	public void SetNightmare(bool input)
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc (NightmareKey, input);
	}
	
	public void SetNightmareChange()
	{
		SetNightmare (!GetNightmare());
	}
	
	// hispeed
	
	public bool GetHiSpeed()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncBool(HiSpeedKey, false);
	}
	
	public void SetHiSpeed(bool input)
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(HiSpeedKey, input);
	}
	
	public void SetHiSpeedChange()
	{
		SetHiSpeed(!GetHiSpeed());
		SetTimeScaleHi();
	}
	
	public void SetTimeScaleHi()
	{
		Time.timeScale = GetTimeScaleHi();
	}
	
	private float GetTimeScaleHi()
	{
		return GetHiSpeed()? 1.5f : 1f;
	}
	
	
	// lowspeed
	
	public bool GetLowSpeed()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncBool(LowSpeedKey, false);
	}
	
	public void SetLowSpeed(bool input)
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(LowSpeedKey, input);
	}
	
	public void SetLowSpeedChange()
	{
		SetLowSpeed(!GetLowSpeed());
	}
	
	private void SetTimeScaleLow()
	{
		// 0.4 when the slow flag is on, otherwise the normal 1 or 1.5 scale.
		Time.timeScale = (GetLowSpeed()? 0.4f : GetTimeScaleHi());
	}
	
	/// <summary>
	/// Slow motion applies only when the low-speed setting is on; otherwise the time scale is left
	/// alone, and ReleseSlowmotion restores it under the same condition.
	/// </summary>
	public void SetSlowmotion()
	{
		if(GetLowSpeed())
		{
			SetTimeScaleLow();
			return;
		}
	}
	
	public void ReleseSlowmotion()
	{
		if(GetLowSpeed())
		{
			SetTimeScaleHi();
			return;
		}
	}
	
	
	// Backerlevel
	
	public int GetBackerLevel()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt(BackerLevelKey, 0);
	}
	
	public void SetBackerLevel(int input)
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(BackerLevelKey, input);
	}
	
	// BackerPrezent

	public bool GetBackerPrezent()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncBool(BackerPrezentKey, false);
	}

	public void SetBackerPresent()
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(BackerPrezentKey, true);
	}
	
	// Backername
	
	public string GetBackerName()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncString(BackerNameKey);
	}
	
	public void SetBackerName(string input)
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(BackerNameKey, input);
	}
	
	// Point

	public int GetPoint()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt( PointKey, 0 );
	}

	public void SetPoint( int point )
	{
		// Takes a delta, not a total: 999990 plus 20 is stored as 999999, and a large negative
		// delta stops at 0.
		int refreshPoint = Mathf.Clamp( GetPoint() + point, 0, POINTMAX );
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( PointKey, refreshPoint );
		PointRefresh( refreshPoint );
	}

	// Colon

	public int GetColon()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt( ColonRestKey, 0 );
	}

	public void SetColon( int input )
	{
		// Also a delta; the remaining count is clamped to 0..999.
		int rest = input + GetColon();
		rest = Mathf.Clamp( rest, 0, COLONMAX );
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( ColonRestKey, rest );
		ColonRefresh( rest );

		// The running total counts only gains and uses the unclamped input, so adding 10 to 995
		// stores 999 but raises the total by 10.
		if( input > 0 )
		{
			SetColonAmount( input );
		}
	}


	// ColonMax

	public int GetColonAmount()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt( ColonAmountKey, 0 );
	}

	public void SetColonAmount( int input )
	{
		int colonamount = GetColonAmount() + input;
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( ColonAmountKey, colonamount );
	}
   

	
	// Brake
	
	public int GetBrake()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt( BrakeKey, 0 );
	}
   
	public void SetBrakePlus1()
	{
		int brake = GetBrake();
		brake++;
		// Brake, speed and luck each rise by one per call and stop at 10.
		brake = Mathf.Clamp( brake, 0, 10 );
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( BrakeKey, brake );
	}
	
	public int GetSpeed()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt( SpeedKey, 0 );
	}
	
	public void SetSpeedPlus1()
	{
		int speed = GetSpeed();
		speed++;
		speed = Mathf.Clamp( speed, 0, 10 );
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( SpeedKey, speed );
	}
	
	public int GetLuck()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt( LuckKey, 0);
	}
	
	public void SetLuckPlus1()
	{
		int luck = GetLuck();
		luck ++;
		luck = Mathf.Clamp( luck, 0, 10 );
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(LuckKey, luck );
   }
	
	public int GetEvolution()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt( EvolutionKey, 1 );
	}

	public void SetEvolutionPlus1()
	{
		int evolution = GetEvolution();
		evolution ++;
		// Capped at 8. Reaching 8 calls the prize counter for EVOLUTION_MASTER, and because the
		// clamp keeps the value at 8, every later call does so again.
		evolution = Mathf.Clamp( evolution, 1, 8 );
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( EvolutionKey, evolution );

		if ( evolution == 8 )
		{
			Prize.C.SetPrizeCounter(PrizeFlg.EVOLUTION_MASTER, 1);
		}
	}
	
	
	public int GetCurrentPlayer()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt(CurrentPlayerKey, 1);
	}

	public void SetCurrentPlayer( int player1_8 )
	{
		// The player can be at most one above the evolution level: with evolution 3 any value is
		// stored within 1..4.
		int currentplayer = Mathf.Clamp(player1_8, 1, GetEvolution()+1);
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(CurrentPlayerKey, currentplayer);
	}
	
	public int GetCrazy()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt(CrazyBrakeRestKey, CRAZYMAX);
	}
	
	public void SetCrazy(int add)
	{
		// Delta on the remaining crazy-brake count, kept in 0..CRAZYMAX; the brake display
		// refreshes only while PlayScene.C exists.
		int crazyrest = Mathf.Clamp( GetCrazy() + add, 0, CRAZYMAX);
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(CrazyBrakeRestKey, crazyrest);
		if (PlayScene.C)
		{
			BrakeCrazy.C.OnShow();
		}
	}


	private void SetLoginBonus()
	{
		string LoginBonusDay = ZMonoSingleton<ZDatabase>.instance.ReadEncString(LoginBonusDayKey);
		
		// True on first use or when the stored day is earlier than today; comparing only the Date
		// parts lets any later calendar day qualify regardless of the hour.
		if (string.IsNullOrEmpty(LoginBonusDay) || DateTime.Now.Date > DateTime.Parse(LoginBonusDay).Date)
		{
			ZMonoSingleton<ZDatabase>.instance.WriteEnc(LoginBonusDayKey, DateTime.Now.ToString());
			ZMonoSingleton<ZDatabase>.instance.WriteEnc(LoginBonusFlgKey, true);
		}
	}
	
	/// <summary>
	/// One-shot: the flag is cleared right after it is read, so only the first call on a new day
	/// returns true.
	/// </summary>
	public bool GetLoginBonus()
	{
		SetLoginBonus();
		bool bonusflg = ZMonoSingleton<ZDatabase>.instance.ReadEncBool(LoginBonusFlgKey, false);
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(LoginBonusFlgKey, false);
		return bonusflg;
	}
	
   
   
	/// <summary>
	/// Stage lock values are 2 for locked (the default), 1 for unlocked but not yet shown on the
	/// home screen, and 0 for fully open. This moves 2 to 1 for stages up to 6, keyed as
	/// "stagelock" plus the number.
	/// </summary>
	public void PreStageUnLock( int stage )
	{
		if(stage>6)
		{
			return;
		}
		if(ZMonoSingleton<ZDatabase>.instance.ReadEncInt( StageLockKey + stage, 2 )==2)
		{
			ZMonoSingleton<ZDatabase>.instance.WriteEnc( StageLockKey + stage, 1 );
		}
	}

	/// <summary>
	/// Consumes the pending state: returns true once while moving 1 to 0, then false.
	/// </summary>
	public bool GetStageHomeUnLock( int stage )
	{
		if(ZMonoSingleton<ZDatabase>.instance.ReadEncInt( StageLockKey + stage, 2) == 1)
		{
			ZMonoSingleton<ZDatabase>.instance.WriteEnc( StageLockKey + stage, 0 );
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// A query despite its name: false only once the stage is fully open (0).
	/// </summary>
	public bool SetStageHomeUnLock( int stage )
	{
		if(ZMonoSingleton<ZDatabase>.instance.ReadEncInt( StageLockKey + stage, 2) == 0)
		{
			return false;
		}
		return true;
	}
   
	public bool GetLifeUpAdvice()
	{
		// The advice is considered only when lives are zero and the GetLife8Check test fails.
		if( LifeSave.C.GetLife8Check() ) return false;
		if( LifeSave.C.GetLife() > 0 ) return false;

		// One-shot flag, true until first shown; SetLifeUpAdvice arms it again.
		bool advice = ZMonoSingleton<ZDatabase>.instance.ReadEncBool( LifeAdviceKey, true );

		if( advice )
		{
			ZMonoSingleton<ZDatabase>.instance.WriteEnc( LifeAdviceKey, false );
		}

		return advice;
	}

	public void SetLifeUpAdvice()
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( LifeAdviceKey, true );
	}


	public bool GetVirginPlay()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncBool( VirginPlayKey, true );
	}

	public void SetVirginPlay()
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( VirginPlayKey, false );
	}
	

	/// <summary>
	/// Returns true only on the first call, then stores false.
	/// </summary>
	public bool GetVirginMyPoo()
	{
		bool result = ZMonoSingleton<ZDatabase>.instance.ReadEncBool( VirginMypooKey, true );
		
		if( result )
		{
			ZMonoSingleton<ZDatabase>.instance.WriteEnc( VirginMypooKey, false );
		}
		
		return result;
	}

	/// <summary>
	/// Each page maps to a boss slot: pages 0 to 3 to the last slot of areas 1 to 4 (7, 15, 23,
	/// 31), pages 4 and 5 to the single slots 32 and 33. Any other page returns false.
	/// </summary>
	public bool GetPageBossCheck(int PageNo0_5)
	{
		 if(PageNo0_5 == 0)
		 {
			if(GetEnemyStars(7) > 0) return true;
		 }
		 else if (PageNo0_5 ==1)
		 {
			if(GetEnemyStars(15) > 0) return true;
		 }
		 else if (PageNo0_5 ==2)
		 {
			if(GetEnemyStars(23) > 0) return true;
		 }
		 else if (PageNo0_5 ==3)
		 {
			if(GetEnemyStars(31) > 0) return true;
		 }
		 else if (PageNo0_5 ==4)
		 {
			if(GetEnemyStars(32) > 0) return true;
		 }
		 else if (PageNo0_5 ==5)
		 {
			if(GetEnemyStars(33) > 0) return true;
		 }
		 return false;
	}
   

	public int GetBoyMeetBoss(int input)
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt(BoyMeetBossKey(input),0);
	}

	public void SetBoyMeetBoss()
	{
		// Marks the cached current area, not a passed one.
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(BoyMeetBossKey(area),1);
	}


	// Enemy

	public int GetEnemyStars( int Enemy0_33)
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt( PooKey( Enemy0_33 ), 0 );
	}

	public int GetEnemyStars_Area(int Enemy0_7)
	{
		// Area 2 with Enemy0_7 3 gives 2*8-8+3 = 11; areas 5 and 6 ignore the argument.
		int Enemy0_33 = area * 8 - 8 + Enemy0_7;
		if(area == 5) Enemy0_33 = 32;
		if(area == 6) Enemy0_33 = 33;

		return GetEnemyStars( Enemy0_33 );
	}

	public int GetEnemyStarsAreaAll(int world)
	{
		// Worlds 5 and 6 have one slot each; worlds 1 to 4 sum their eight.
		if(world == 5) return GetEnemyStars(32);
		if(world == 6) return GetEnemyStars(33);


		int ret = 0;
		for(int i = 0; i < 8; i++)
		{
			int Enemy0_33 = world * 8 - 8 + i;
			ret += GetEnemyStars(Enemy0_33);
		}
		return ret;
	}

	public bool GetBossShow_Stars( int _world = 0 )
	{
		// 0 selects the cached current area.
		return ( BossShow_Stars( _world == 0 ? area : _world ) );
	}
	
	public int GetEnemyAllStars()
	{
		int ret = 0;
		// The inclusive bound covers all 34 slots.
		for(int i = 0; i <= 33; i++)
		{
			ret += GetEnemyStars(i);
		}
		return ret;
	}

	public int GetEnemyAll()
	{
		int ret = 0;
		for(int i = 0; i <= 33; i++)
		{
			// Counts slots with at least one star, not the stars themselves.
			ret += GetEnemyStars(i) > 0? 1 : 0;
		}
		return ret;
	}

	// ボスが開放しましたのポップアップを出す為に呼ばれる処理
	private bool BossShow_Stars( int _world )
	{
		int ret = GetEnemyStarsAreaAll( _world );
		// For example, world 2 needs 13 stars across its eight slots before the boss popup
		// condition is met.
		return ret >= State.C.ONBOSS_SHOW[_world];
	}

	public void SetEnemyStars_Area(int Enemy0_7, int stars)
	{
		// Area 6 always writes slot 33; other areas use the same area*8-8 formula as the getters.
		if(area == 6)
		{
			ZMonoSingleton<ZDatabase>.instance.WriteEnc( PooKey(33), stars );
			return;
		}

		int Enemy0_33 = area * 8 - 8 + Enemy0_7;
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( PooKey(Enemy0_33), stars );
	}

	public void SetNewEnemyTrue(int Enemy0_7)
	{
		int Enemy0_33 = area == 6 ? 33 : area * 8 - 8 + Enemy0_7;
		// The key uses the index plus one, so slot 7 gets "poo08New". GetNewEnemy and
		// SetNewEnemyFalse take the 0..33 index and add one the same way, so all three agree.
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( PooKey( Enemy0_33 + 1 ) + "New", true);
	}
	
	public void SetNewEnemyFalse(int Enemy0_33)
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( (PooKey( Enemy0_33 + 1 ) + "New"), false);
	}
	
	public bool GetNewEnemy(int Enemy0_33)
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncBool( PooKey( Enemy0_33 + 1 ) + "New", false);
	}

	public void SetCharaTabNew(bool input)
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( CharaTab, input);
	}

	public bool GetCharaTabNew()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncBool( CharaTab, false);
	}

	// 本番用リセット処理
	public void SetDelete()
	{
		// Removes every stored field, tells the point and colon listeners both are 0, then closes
		// to the title scene.
		ZMonoSingleton<ZDatabase>.instance.RemoveAllFields();
		ColonRefresh( 0 );
		PointRefresh( 0 );
		CameraWipeout.C.OnClose( SceneSelection.Title );
	}
	
	// デバック用優秀の証標識取得したことにする処理
	public void SetDebugPooFlag(int input)
	{
		// Debug path: writes the given star count into all 34 slots, sets stages 1 to 5 to open
		// (0) and moves stage 6 to pending before returning to the title.
		ZMonoSingleton<ZDatabase>.instance.WriteEnc(PrizeFlg.PRIDESTAR_COMPLETE.ToString(), 96);
		
		for(int i = 0; i <= 33; i++)
		{
			ZMonoSingleton<ZDatabase>.instance.WriteEnc( PooKey(i), input);
		}
		for(int i = 1; i <= 5; i++)
		{
			ZMonoSingleton<ZDatabase>.instance.WriteEnc( StageLockKey + i, 0);
		}
		
		PreStageUnLock(6);
		CameraWipeout.C.OnClose( SceneSelection.Title );
	}

	public int GetUseMoney()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt( UseMoneyKey, 0 );
	}
	
	public void SetUseMoney( int money )
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( UseMoneyKey, GetUseMoney() + money );
	}
	
	// Combo

	public int GetCombo()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt( ComboKey, 0);
	}

	public void SetComboPlus1()
	{
		int combo = GetCombo()+1;
		// The running count is written before SetComboMax, which raises State.C.RenshoNewRecord
		// and stores a new best only when the count beats the stored one.
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( ComboKey, combo);
		SetComboMax( combo );
		AcComboRefresh( combo );
	}
	// ComboMax
	
	public int GetComboMax()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt( ComboMaxKey, 0);
	}
	
	public void SetComboMax( int combo )
	{
		if( combo > GetComboMax() )
		{
			State.C.RenshoNewRecord = true;
			ZMonoSingleton<ZDatabase>.instance.WriteEnc( ComboMaxKey, combo );
		}
	}

	public void ResetCombo()
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( ComboKey, 0);
		AcComboRefresh( 0 );
	}
	
	/// <summary>
	/// Thresholds: 0..5 give 1, 6..9 give 2, 10..14 give 3, rising to 8 for 50 and above; a combo
	/// of 12 gives 3.
	/// </summary>
	public int GetAwesomeNum( int combo )
	{
		if( combo <= 5 )
		{
			return 1;
		}
		else if( combo <= 9 )
		{
			return 2;
		}
		else if( combo <= 14 )
		{
			return 3;
		}
		else if( combo <= 19 )
		{
			return 4;
		}
		else if( combo <= 29 )
		{
			return 5;
		}
		else if( combo <= 39 )
		{
			return 6;
		}
		else if( combo <= 49 )
		{
			return 7;
		}
		else
		{
			return 8;
		}
	}

	public bool GetAdsRecoverLife()
	{
		return ZMonoSingleton<ZDatabase>.instance.ReadEncBool( AdsRecoveryLifeKey, false );
	}
	
	public void SetAdsRecoverLife( bool input )
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( AdsRecoveryLifeKey, input );
	}


	public bool GetBossComming()
	{
		// True when the current area's stars equal its quota, for example 12 in area 2. For areas
		// 5 and 6 the quota is 0 and AddStageStar leaves their count alone, so this holds while
		// their count is 0.
		return GetStageStar(area) == stagenorma[area];
	}
	public int GetStageStar(int input = 999)
	{
		// 999 is a sentinel meaning the current area.
		if(input == 999)
		{
			input = area;
		}
		return ZMonoSingleton<ZDatabase>.instance.ReadEncInt(StageStarNormaKey(input), 0);
	}
	
	public void AddStageStar( int add )
	{
		// Only areas up to 4 collect stage stars.
		if(area>4)
		{
			return;
		}
		int stage = GetStageStar(area);
		stage += add;
		// Capped at the area quota: area 1 with 8 stars plus 5 stores 10.
		stage = Mathf.Clamp( stage, 0, stagenorma[area]);
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( StageStarNormaKey(area), stage );
	}
	
	public void ResetStageStar()
	{
		ZMonoSingleton<ZDatabase>.instance.WriteEnc( StageStarNormaKey(area), 0 );
	}
}
