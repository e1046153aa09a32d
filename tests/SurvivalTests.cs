using System;
using System.Linq;
using PooPride.Host;
using UnityEngine;
using Xunit;

// Survival (area 0): the run, its panel and dialogs, the restart check, and the ending.
public class SurvivalTests
{
	// a player past the tutorial with stars on every enemy (MyPoo's debug AllClear), at the start of a survival run
	static Host Survival(string language = "en_US.UTF-8")
	{
		var h = Game.Home(language);
		h.Run(Game.SkipTutorial + "\ntap MyPooButton\nwait 3\ngui AllClear\\n★\nwait 3\ntap StartButton\nwait 3\ntap play0\nwait 2");
		return h;
	}

	// pulls the gacha lever until the opponent comes
	static void Gacha(Host h)
	{
		// At most 60 passes; the lever is dragged only while it is shown, otherwise half a second
		// passes, so the loop gives up after about 30 seconds.
		for (int i = 0; i < 60 && CameraGacha.C.gameObject.activeSelf; i++)
			h.Run(PanelGacha.C.gacha_lever.activeInHierarchy ? "drag gacha_lever 100 0" : "wait 0.5");
	}

	// holds the brake, as a player would, where the poo will stop at `stop` (the edge: 11840)
	static void Brake(Host h, int stop = 11720)
	{
		var p = PanelSpriteStudio.C.Player.transform;
		float x = p.localPosition.x, v = 0;
		// v is the move per step, and x + v²/0.8 is where the poo stops under a slowdown of 0.4
		// per step per step. At v = 20 that is 500 further on, so the brake goes on at 11220 for a
		// stop at 11720. v <= 0 keeps stepping until it moves, and 1800 steps is the cap.
		for (int i = 0; i < 1800 && (v <= 0 || x + v * v / 0.8f < stop); i++) { Engine.Step(); v = p.localPosition.x - x; x += v; }
		h.Run("press BrakeNormal\nwait 2\nrelease BrakeNormal");
	}

	/// <summary>
	/// A missing or destroyed panel counts as false rather than throwing.
	/// </summary>
	static bool Panel => SurvivalNext.C && SurvivalNext.C.gameObject.activeSelf;
	static bool Loaded(Host h, string scene) => h.Output.Contains("load scene " + scene);

	[Fact]
	public void ARunGoesFromEnemyToEnemyUntilNoLivesAreLeft()
	{
		var h = Survival();
		// The seed is set before the lever is pulled, so every run draws the same opponents.
		UnityEngine.Random.seed = 1;
		string s = h.Show();
		Assert.Contains("EnemyLeft: 33 opponents left", s);
		Assert.Contains("ColonLabel: 0", s);
		Gacha(h);
		Assert.True(Loaded(h, "e1 (additive)"));
		Brake(h); // by hand, not by the debug tool's forced win
		Game.Until(() => Panel);
		s = h.Show();
		Assert.Contains("num: 32", s);
		Assert.Contains("EnemyLeft: 32 opponents left", s);
		Assert.Contains("button_next [button_next]", s);
		h.Run("send SurvivalNext Home");
		Assert.Contains("Label1: Would you like\\nto end the race?", h.Show());
		h.Run("send Dialog OnNo");

		// no crazy brakes and no colognes: the refill offers the shop, back from it the run goes on
		Save.C.SetCrazy(-Save.C.GetCrazy());
		h.Run("send SurvivalNext Continue");
		Assert.Contains("Label1: No Crazy Brake.", h.Show());
		h.Run("send Dialog OnYes");
		Assert.Contains("Label1: Not enough\\ncologne.", h.Show());
		h.Run("send Dialog OnYes\nwait 3\nsend BillingScreen OnBack\nwait 4");
		s = h.Show();
		Assert.StartsWith("scene Play", s);
		Assert.Contains("Label1: No Crazy Brake.", s);
		Assert.Contains("EnemyLeft: 32 opponents left", s);
		h.Run("send Dialog OnNo\nwait 1");
		Assert.True(Loaded(h, "e2 (additive)"));
		Assert.False(CameraGacha.C.gameObject.activeSelf);

		// the second one is lost (braked early), taking the last life
		LifeSave.C.SetLife(1 - LifeSave.C.GetLife());
		// This stops short of the edge at 11840, so the race is lost.
		Brake(h, 10500);
		Game.Until(() => Panel);
		// One life was left and the loss took it.
		Assert.Equal(0, LifeSave.C.GetLife());
		Assert.Contains("num: 32", h.Show());
		h.Run("send SurvivalNext Continue");
		Assert.Contains("Label1: Sorry!", h.Show());
		h.Run("send Dialog OnYes");
		Assert.Contains("5 colognes to\\nrestore your\\nLives?", h.Show());
		h.Run("send Dialog OnYes");
		Assert.Contains("Label1: Not enough\\ncologne.", h.Show());
		h.Run("send Dialog OnNo");
		Assert.Contains("Label1: Would you like\\nto end the race?", h.Show());
		h.Run("send Dialog OnYes\nwait 3");
		Assert.StartsWith("scene StageSelect", h.Show());
		h.Run("tap play1\nwait 3"); // a normal race has no survival header
		Assert.DoesNotContain("EnemyLeft", h.Show());
	}

	[Fact]
	public void BeatingTheLastOneRunsTheEndingBackToTheTitle()
	{
		var h = Survival();
		h.Run("gui\ngui 8\ngui Win"); // the debug tools: next the boss (the 33rd), and a forced win
		Gacha(h);
		Game.Until(() => Panel);
		Assert.Contains("EnemyLeft: 1 opponents left", h.Show());
		h.Run("send SurvivalNext Continue");
		// The ending is a scene load, so this waits on the level name rather than on a fixed time.
		Game.Until(() => Application.loadedLevelName == "Ending");
		h.Run("wait 1");
		Assert.Contains("ResultLabel: Survival cleared!\\n33 opponents beaten!", h.Show());
		h.Run("tap SurvivalResult\nwait 5");
		string s = h.Show();
		Assert.Contains("pic [ending1]", s);
		Assert.Contains("yaku: Producers", s);
		Assert.Contains("music BGMending", s);
		Assert.DoesNotContain("ResultLabel", s);
		Assert.True(Prize.C.GetPrize(PrizeFlg.SURVIVAL_CLEAR));

		h.Run("press Ending\nwait 6"); // held: five times as fast
		Assert.Contains("pic [ending5]", h.Show()); // at the normal pace: ending2
		h.Run("release Ending\ntap Ending\nwait 3");
		Assert.StartsWith("scene Ending", h.Show()); // a tap before the end does nothing
		h.Run("wait 27");
		s = h.Show();
		Assert.Contains("pic [ending9]", s);
		Assert.Contains("TheEnd [ending_theend]", s);
		// Taps the prize up to nine times until its name is shown.
		for (int i = 0; i < 9 && !h.Show().Contains("PrizeName: Survival Cleared"); i++) h.Run("tap PrizeGet");
		Assert.Contains("PrizeName: Survival Cleared", h.Show());
		h.Run("tap Ending\nwait 3");
		Assert.StartsWith("scene Title", h.Show());
	}

	[Fact]
	public void TheRestartCheckOpensTheDialogThatIsDueElseStartsTheNextRace()
	{
		var h = Survival();
		var check = SurvivalRestartCheck.C;
		Gacha(h);
		Assert.DoesNotContain(h.Output, l => l.StartsWith("SetSurvival")); // the first race's check only checked
		int loads() => h.Output.Count(l => l.StartsWith("load scene e1"));
		int before = loads();
		check.Onsyokai();
		// The first check after Onsyokai loads nothing; only the one after it starts a race.
		check.OnCheck();
		h.Run("wait 1");
		Assert.Equal(before, loads());
		check.OnCheck();
		h.Run("wait 1");
		Assert.Equal(before + 1, loads());

		Save.C.SetCrazy(-Save.C.GetCrazy()); // refills offered since the run began
		check.OnCheck();
		Assert.Contains("SetSurvivalBrakeRecover", h.Output);
		h.Run("send Dialog OnNo\nwait 1"); // no more offers this run: the race starts
		Assert.Equal(before + 2, loads());
		check.OnCheck();
		h.Run("wait 1");
		Assert.Equal(before + 3, loads());

		check.OnYesBrakePay();
		// SetLife adds, so this takes the lives to zero.
		LifeSave.C.SetLife(-LifeSave.C.GetLife());
		check.OnCheck();
		Assert.Contains("Label1: Sorry!", h.Show()); // no lives comes first
		// Ten is five colognes for the lives plus five for the brakes, which leaves zero below.
		Save.C.SetColon(10);
		h.Run("send Dialog OnYes\nsend Dialog OnYes");
		Assert.True(LifeSave.C.GetLifeMaxCheck());
		Assert.Contains("Label1: Your Lives have\\nbeen restored!", h.Show());
		h.Run("send Dialog OnBack");
		// Two offers so far: the one above and this one, after the lives came back.
		Assert.Equal(2, h.Output.Count(l => l == "SetSurvivalBrakeRecover")); // still offered
		h.Run("send Dialog OnYes");
		Assert.Equal(5, Save.C.GetCrazy());
		Assert.Equal(0, Save.C.GetColon());
		Assert.Contains("Label1: Crazy Brake\\n\\nRestored!", h.Show());
		h.Run("send Dialog OnBack\nwait 1");
		Assert.Equal(before + 4, loads());
	}

	[Fact]
	public void TheOpponentsLeftTurnYellowAtTenAndRedAtFive()
	{
		var h = Survival("ja_JP.UTF-8");
		Assert.Contains("EnemyLeft: あと33匹", h.Show());
		Assert.Equal("33", SurvivalNext.C.num.text); // the panel's count, also before the first win
		// Eleven stays white, ten to six are yellow, and five is red.
		Color colour(int left) { ColonSurvival.C.OnEnemyLeftRefresh(left); return SurvivalNext.C.num.color; }
		Assert.Equal(new Color(1, 1, 1), colour(11));
		Assert.Equal(new Color(1, 1, 0), colour(10));
		Assert.Equal(new Color(1, 1, 0), colour(6));
		Assert.Equal(new Color(1, 0, 0), colour(5));
		Assert.Contains("EnemyLeft: あと5匹", h.Show());
	}
}
