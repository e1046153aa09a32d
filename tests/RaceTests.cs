using System;
using System.Linq;
using PooPride.Host;
using UnityEngine;
using Xunit;

// The race in the Play scene: gacha, run, brakes, judge, result, boss and area clear.
public class RaceTests
{
	// a new player past the tutorial, in area 1's Play scene with the gacha coming (random outcomes seeded)
	static Host Race(int seed = 1)
	{
		var h = Game.Home();
		Save.C.SetVirginPlay();
		UnityEngine.Random.seed = seed;
		h.Run("tap play1\nwait 9");
		return h;
	}

	static Transform P => PanelSpriteStudio.C.Player.transform;
	static Transform E => PanelSpriteStudio.C.Enemy.transform;

	/// <summary>
	/// Game.Until's result is asserted, so a condition that never comes fails the test.
	/// </summary>
	static void Until(Func<bool> done) => Assert.True(Game.Until(done));

	// pulls the lever until the enemy comes, then waits for the countdown's end
	static void Start(Host h)
	{
		// At most ten pulls; an item draw brings the lever back for another pull.
		for (int i = 0; i < 10 && E.localPosition.x < 0; i++) h.Run("drag gacha_lever 100 0\nwait 5");
		Until(() => P.localPosition.x > CameraView.C.LinePoint);
	}

	// both stop where a test puts them, then the judge speaks
	static void Judge(Host h, float player, float enemy)
	{
		// Stops the running coroutines first so they cannot move the racers after they are placed.
		PanelSpriteStudio.C.StopAllCoroutines();
		E.LocalPositionX(enemy);
		PanelSpriteStudio.C.OnEnemySpeedZERO();
		P.LocalPositionX(player);
		PanelSpriteStudio.C.OnPlayerSpeedZERO();
		h.Run("wait 5");
	}

	// the same enemy again, as the result's next button after a loss does
	static void Again()
	{
		CameraResult.C.OnCameraFalse();
		GameMaster.C.OnDrawReset();
		Until(() => P.localPosition.x > CameraView.C.LinePoint);
	}

	[Fact]
	public void ARaceIsWonThroughTheHost()
	{
		var h = Race();
		float wait = 11.3f + CameraView.C.GetDistance() / 175f; // the README's moment: 11.3 s + 1 s for each 175 m of `LineDistance`
		h.Run(FormattableString.Invariant($"drag gacha_lever 100 0\nwait {wait}\npress BrakeNormal\nwait 2\nrelease BrakeNormal"));
		Until(() => PanelSpriteStudio.C.PlayerDistance.gameObject.activeSelf);
		int left = PanelSpriteStudio.C.DistansLeft(P.localPosition.x) - 6; // metres before the line, "+n" past it
		Assert.Contains("PlayerDistance: " + (left >= 0 ? left + "m Left!" : "+" + -left), h.Show());
		// Between the enemy and the edge: a win.
		Assert.InRange(P.localPosition.x, E.localPosition.x, PanelSpriteStudio.C.gake_point);
		// a new enemy: its get animation and the NEW mark of the book
		Until(() => CameraResult.C.compbook_charaget.activeSelf);
		Assert.True(Save.C.GetNewEnemy(PanelSpriteStudio.C.Enemy.CharNo) && Save.C.GetCharaTabNew());
		h.Run("wait 4");
		string s = h.Show();
		Assert.Contains("ResultCombo: 1", s);
		Assert.Contains("result_icon_facebook", s);
		Assert.Contains("Compbook_button_get [result_button_compbook]", s);
		Assert.Matches("Stars: [123]/10", s);
		Assert.Contains("ResultPPLabel: " + Save.C.GetPoint(), s);
		h.Run("tap PrizeGet\ntap result_button_next\nwait 6");
		Assert.Contains("Kami_coment: Show your\\ncourage!", h.Show());
	}

	[Fact]
	public void ARaceIsLostThroughTheHostWithTheCrazyBrake()
	{
		var h = Race(2);
		Start(h);
		Until(() => P.localPosition.x >= 9500);
		h.Run("press BrakeCrazy\nwait 2\nrelease BrakeCrazy\nwait 10");
		Assert.Equal(4, Save.C.GetCrazy());
		Assert.Contains("game_zanki [game_zanki] 80%", h.Show()); // the crazy brakes left
		Assert.InRange(P.localPosition.x, 9500, 9800);
		// the enemy braked at its stop point: metres before the line at 11726
		Assert.InRange(E.localPosition.x, 11626 - 10 * DebugEnemySelect.C.DebugExcel, 11726 - 10 * DebugEnemySelect.C.DebugExcel);
		string s = h.Show();
		Assert.Contains("LifeLabel: 9", s);
		Assert.Contains("ResultCombo: 0", s);
		Assert.DoesNotContain("window_life0", s); // the out-of-lives window and the ad button are not up
		Assert.DoesNotContain("AdLabel", s);
		h.Run("tap result_button_next\nwait 1");
		Assert.Contains("m to the cliff", h.Show());
		Until(() => CameraResult.C.gameObject.activeSelf);
		h.Run("tap result_button_home\nwait 5");
		Assert.Contains("HeaderCrazy [home_cb_meter] 80%", h.Show());
	}

	[Fact]
	public void TheGachaHomeButtonLeavesBeforeThePull()
	{
		var h = Race();
		Assert.Contains("HomeButton [gacha_button_home]", h.Show());
		h.Run("tap HomeButton\nwait 5");
		Assert.StartsWith("scene StageSelect", h.Show());
	}

	// win: 1 star; dead heat (within 200) or crazy (past 11662): 2 stars, +1 life, coins x1.5; girigiri: 3 stars, +2 lives, coins x2
	[Fact]
	public void TheJudgeGivesStarsLivesAndCoins()
	{
		var h = Race();
		Start(h);
		// Lowers lives from 10 to 4 before the wins add to them.
		LifeSave.C.SetLife(-6);
		Save.C.SetSpeedPlus1();
		int dist = CameraView.C.GetDistance();
		void Win(float p, float e, int stars, int lives, float times, bool girigiri = false)
		{
			int point = Save.C.GetPoint(), star = Save.C.GetStageStar(), life = LifeSave.C.GetLife();
			if (girigiri) CameraResult.C.OnGiriGiriBonus();
			Judge(h, p, e);
			// Coins are read after the judge, so the combo includes this win; for example,
			// distance 2000, speed 1, player 1 and combo 1 at x1.5 give (100 + 3 + 2 + 1) x 1.5 =
			// 159.
			int coins = (int)((dist / 20 + Save.C.GetSpeed() * 3 + Save.C.GetCurrentPlayer() * 2 + Save.C.GetCombo()) * times);
			Assert.Equal((stars, life + lives, point + coins), (Save.C.GetStageStar() - star, LifeSave.C.GetLife(), Save.C.GetPoint()));
			Assert.Contains("Stars: " + Save.C.GetStageStar() + "/10", h.Show());
			Assert.Contains("result_moji_ssa <result_rank_" + (stars + 1) + ">", h.Show()); // the result's stars
			Assert.Contains("ResultPPLabel: " + coins, h.Show());
			Assert.Equal(times > 1, h.Show().Contains("result_moji_cb")); // the bonus's mark
			Again();
		}
		// A 100 gap is within 200: a dead heat.
		Win(11400, 11300, 2, 1, 1.5f);
		// A 300 gap: a plain win.
		Win(11400, 11100, 1, 0, 1);
		// 11700 is past 11662: crazy.
		Win(11700, 11100, 2, 1, 1.5f);
		Win(PanelSpriteStudio.C.gake_point, 11100, 3, 2, 2, true);
		// Four wins in a row.
		Assert.Equal(4, Save.C.GetCombo());
	}

	// behind the enemy: -1 life; over the edge (not braking): -2; both over: a draw, and the race starts again
	[Fact]
	public void TheJudgeTakesLivesOrCallsADraw()
	{
		var h = Race();
		Start(h);
		Judge(h, 11000, 11300);
		// Behind the enemy: 10 lives become 9 and the combo resets.
		Assert.Equal((9, 0), (LifeSave.C.GetLife(), Save.C.GetCombo()));
		Again();
		Until(() => Sibuki.C.sibuki.gameObject.activeSelf); // no brake: over the edge, the splash
		h.Run("wait 5");
		// Over the edge: 9 - 2 = 7.
		Assert.Equal(7, LifeSave.C.GetLife());
		Again();
		Judge(h, 12100, 12100);
		Assert.Equal(7, LifeSave.C.GetLife());
		Assert.False(CameraResult.C.gameObject.activeSelf);
		Until(() => P.localPosition.x > CameraView.C.LinePoint);
	}

	// a draw of 1..100: 1-2 a life, 3-5 a crazy brake, 6-7 300 coins, 8-10 100 coins (the plate comes back), else the enemy
	[Fact]
	public void TheGachaDrawsByItsTable()
	{
		var h = Race();
		h.Run("wait 5");
		LifeSave.C.SetLife(-5);
		Save.C.SetCrazy(-2);
		void Draw(int low, int high, Func<int> value, int gain)
		{
			// Finds the first seed from 0 to 999 whose first Range(1, 101) draw falls in the band;
			// the upper bound is exclusive, so draws run from 1 to 100.
			int seed = Enumerable.Range(0, 1000).First(i => { UnityEngine.Random.seed = i; int x = UnityEngine.Random.Range(1, 101); return x >= low && x <= high; });
			UnityEngine.Random.seed = seed;
			int before = value();
			PanelGacha.C.OnGachaEnd();
			Assert.Equal(before + gain, value());
			h.Run("wait 4");
			// An item brings the lever back for another pull; the enemy draw does not.
			Assert.Equal(gain > 0, PanelGacha.C.gacha_lever.activeSelf);
		}
		Draw(1, 2, LifeSave.C.GetLife, 1);
		Draw(3, 5, Save.C.GetCrazy, 1);
		Draw(6, 7, Save.C.GetPoint, 300);
		Draw(8, 10, Save.C.GetPoint, 100);
		Draw(11, 100, LifeSave.C.GetLife, 0);
		Until(() => E.localPosition.x > 0);
	}

	[Fact]
	public void TheBossComesAtTheNormaAndItsDefeatClearsTheArea()
	{
		var h = Game.Home();
		Save.C.SetVirginPlay();
		// Ten stars reach area 1's norma, so the boss comes.
		Save.C.AddStageStar(10);
		h.Run("tap play1\nwait 9");
		Start(h);
		Assert.True(PanelSpriteStudio.C.Enemy.OnBossCheck());
		Assert.Contains("music BGM5", h.Show());
		Judge(h, 11400, 11100);
		h.Run("tap PrizeGet\ntap result_button_next_Clear\nwait 4");
		Assert.Contains("cam [areaclear]", h.Show()); // the area-clear screen
		h.Run("tap AreaClear\nwait 6");
		string home = h.Show();
		Assert.StartsWith("scene StageSelect", home);
		Assert.Contains("play2 [home_area2]", home);
		Assert.Contains("PrizeName: Area 1 Cleared", home);
		// losing to the boss resets the stars
		h.Run("tap PrizeGet\ntap play1\nwait 9");
		Start(h);
		Judge(h, 11000, 11300);
		Assert.Equal(0, Save.C.GetStageStar());
	}

	[Fact]
	public void TheResultSharesFillsTheLivesByTheAdAndGoesHome()
	{
		var h = Race();
		Save.C.SetVideoRecSwitch(true);
		Start(h);
		Judge(h, 11400, 11100);
		h.Output.Clear();
		h.Run("wait 3\ntap result_icon_facebook\ntap result_icon_twitter\ntap VIDEO_Share");
		foreach (var o in new[] { "open URL https://www.facebook.com/", "open URL https://twitter.com/", "Everyplay: share video" })
			Assert.Contains(h.Output, l => l.StartsWith(o));
		Again();
		// A 300-gap win gives no life, so 10 - 9 = 1, and the loss below leaves 0, which brings up
		// the out-of-lives window.
		LifeSave.C.SetLife(-9);
		Judge(h, 11000, 11300);
		Assert.DoesNotContain("result_button_next", h.Show());
		Assert.Contains("AdLabel: Play More", h.Show());
		string sorry = h.Show();
		Assert.Contains("Sorry_label: You're outta lives!", sorry);
		foreach (var hidden in new[] { "result_moji_ssa", "result_kami_coment", "compbook_charaget_ss" }) Assert.DoesNotContain(hidden, sorry); // their groups are hidden
		h.Run("tap result_button_Ad\nwait 1");
		Assert.Contains("show ad", h.Output);
		// The ad refills the lives to 10.
		Assert.Equal(10, LifeSave.C.GetLife());
		Assert.Contains("result_button_next", h.Show());
		h.Run("tap result_button_home\nwait 5");
		Assert.StartsWith("scene StageSelect", h.Show());
	}

	[Fact]
	public void TheLowSpeedSwitchSlowsTimePastTheLine()
	{
		var h = Race();
		Save.C.SetLowSpeed(true);
		Start(h);
		Until(() => Time.timeScale < 1);
		Assert.Equal(0.4f, Time.timeScale);
		Assert.True(P.localPosition.x >= CameraView.C.SlowmotionLine.localPosition.x);
		Until(() => CameraResult.C.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	// braking to reach the edge slowly: saved by luck (30 + 4 a level, of 100; here 70) it is girigiri, 3 stars and +2 lives
	[Fact]
	public void AnEdgeSaveGivesThreeStarsAndTwoLives()
	{
		var h = Race();
		// Luck 10 gives 30 + 4 x 10 = 70 in 100.
		for (int i = 0; i < 10; i++) Save.C.SetLuckPlus1();
		// Lowers lives from 10 to 5.
		LifeSave.C.SetLife(-5);
		Start(h);
		int life = 0;
		// Brakes 5 further on at each try until a girigiri, at most twenty tries from 10850 to
		// 10945.
		for (int x = 10850; !CameraResult.C.GiriGiriBonus && x < 10950; x += 5)
		{
			// Each retry after the first restarts against the same enemy.
			if (x > 10850) Again();
			life = LifeSave.C.GetLife();
			Until(() => P.localPosition.x >= x);
			h.Run("press BrakeNormal\nwait 10");
		}
		Assert.Equal(PanelSpriteStudio.C.gake_point, P.localPosition.x);
		Assert.Equal((3, life + 2), (Save.C.GetEnemyStars(PanelSpriteStudio.C.Enemy.CharNo), LifeSave.C.GetLife()));
	}
}
