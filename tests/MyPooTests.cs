/*
 * Checks the MyPoo screen through the host: its first-visit tutorial, paying coins or colon for
 * brake, speed, luck and evolution levels, refilling crazy brakes, the debug buttons, and how
 * raised levels change the next race. Most tests begin from a new player sent from home to MyPoo.
 * Coins and colon come from the screen's debug buttons or straight from Save.C. Dialogs are
 * answered by sending OnYes, OnNo and OnBack to the Dialog object. Race sets the levels, pins the
 * random draws with a seed applied each frame, and measures the player's moves frame by frame.
 */
using System.Linq;
using PooPride.Host;
using UnityEngine;
using Xunit;

// MyPoo: the tutorial, customising brake/speed/luck, evolving, refilling the crazy brakes, the levels in the next race
public class MyPooTests
{
	/// <summary>
	/// A new player on the home screen is moved to MyPoo, whose first visit opens the tutorial.
	/// </summary>
	static Host MyPoo(string language = "en_US.UTF-8")
	{
		var h = Game.Home(language);
		h.Run("tap MyPooButton\nwait 3");
		return h;
	}

	[Fact]
	public void FirstVisitShowsTheTutorialStepByStepOnlyOnce()
	{
		var h = MyPoo("ja_JP.UTF-8");
		Assert.Contains("label: MyPoo画面では", h.Show());
		h.Run("send MyPooTutorial SetNext");
		Assert.Contains("label: 改造にもいろいろあって", h.Show());
		// After the second page come thirteen more steps to the fifteenth and last page. One more
		// SetNext closes the tutorial, and a second visit does not show it again.
		for (int i = 0; i < 13; i++) h.Run("send MyPooTutorial SetNext\nwait 1");
		Assert.Contains("label: まあこんなところじゃ", h.Show());
		h.Run("send MyPooTutorial SetNext\nwait 3");
		Assert.DoesNotContain("label:", h.Show());
		h.Run("send MyPooScreen OnBack\nwait 3\ntap MyPooButton\nwait 3");
		Assert.StartsWith("scene MyPoo", h.Show());
		Assert.DoesNotContain("label:", h.Show());
	}

	[Fact]
	public void CustomisePaidInCoinsRaisesTheLevelAndShowsPlus1()
	{
		var h = MyPoo();
		Assert.Contains("label: You can make\\ncustom changes", h.Show()); // the tutorial in English
		// The debug button gives 1000 coins. OnBrake first asks whether to pay with coins or
		// colon, and yes means coins.
		h.Run("gui 1000Coins get\nsend MyPooScreen OnBrake");
		Assert.Contains("Label1: Do you want to\\nuse your coins\\nor\\nyour cologne?", h.Show());
		h.Run("send Dialog OnYes");
		Assert.Contains("Label1: Do you want\\nto use\\n100 Coins\\nto customize\\n\"Brake\"?", h.Show());
		// Paying the 100 coins of level 0 raises brake to 1 and leaves 900 coins. The +1 label and
		// the First Custom prize come with it, and the label is gone 2 s later.
		h.Run("send Dialog OnYes");
		string s = h.Show();
		Assert.Contains("BrakeLevel: Lv.1", s);
		Assert.Contains("PPLabel: 900", s);
		Assert.Contains("PlusLabel: Brake +1", s);
		Assert.DoesNotContain("Label1:", s);
		Assert.Contains("PrizeName: First Custom", s);
		h.Run("wait 2");
		Assert.DoesNotContain("PlusLabel", h.Show());
		Assert.Equal(1, Save.C.GetBrake());
	}

	[Fact]
	public void CustomisePaidInColonRaisesTheLevel()
	{
		var h = MyPoo();
		// No picks colon. Speed at level 0 costs 1 colon, so 5 colon leave 4.
		h.Run("gui 5colon get\nsend MyPooScreen OnSpeed\nsend Dialog OnNo");
		Assert.Contains("Label1: Do you want\\nto use\\n1 Colon\\nto customize\\n\"Speed\"?", h.Show());
		h.Run("send Dialog OnYes");
		string s = h.Show();
		Assert.Contains("SpeedLevel: Lv.1", s);
		Assert.Contains("ColonLabel: 4", s);
		Assert.Contains("PlusLabel: Speed +1", s);
	}

	[Fact]
	public void EvolutionBecomesThePlayerOfTheNextRace()
	{
		var h = MyPoo();
		// Evolving from form 1 costs 1000 coins, all the player has. The new form is drawn at
		// once, becomes the current player, and is the scene loaded next to Play in the next race.
		h.Run("gui 1000Coins get\nsend MyPooScreen OnEvo\nsend Dialog OnYes");
		Assert.Contains("Label1: Do you want\\nto use\\n1000 Coins\\nto  Evolution\\nMorning Poo?", h.Show());
		h.Run("send Dialog OnYes");
		string s = h.Show();
		Assert.Contains("EvoLevel: Lv.2", s);
		Assert.Contains("Player <p2_wait_anime_1_ssa>", s);
		Assert.Contains("PPLabel: 0", s);
		Assert.DoesNotContain("Label1:", s);
		Assert.Equal(2, Save.C.GetCurrentPlayer());
		h.Run("send MyPooScreen OnBack\nwait 3\ntap play1\nwait 3");
		Assert.Contains("load scene p2 (additive)", h.Output);
	}

	[Fact]
	public void TheSeventhFormRacesWithLuckBetweenTheSixthsAndTheEighths()
	{
		var h = Game.Home();
		// SetVirginPlay skips the tutorial race, and six evolutions from form 1 reach form 7.
		Save.C.SetVirginPlay();
		for (int i = 0; i < 6; i++) Save.C.SetEvolutionPlus1();
		Save.C.SetCurrentPlayer(7);
		h.Run("tap play1\nwait 9");
		Assert.Equal("p7", PanelSpriteStudio.C.Player.Char.name);
		// Form 7's luck is checked as a range, strictly between 200 and 230, not as one value.
		Assert.InRange(PanelSpriteStudio.C.Player.Char.luck, 201, 229);
	}

	[Fact]
	public void TheEighthFormGivesEvolutionMasterAndEndsEvolving()
	{
		var h = MyPoo();
		for (int i = 0; i < 6; i++) Save.C.SetEvolutionPlus1();
		// Six evolutions reach form 7, whose next step costs 7000 coins: seven taps of the debug
		// button.
		for (int i = 0; i < 7; i++) h.Run("gui 1000Coins get");
		h.Run("send MyPooScreen OnEvo\nsend Dialog OnYes");
		Assert.Contains("7000 Coins\\nto  Evolution\\nThe Pride of Poo?", h.Show());
		h.Run("send Dialog OnYes");
		string s = h.Show();
		Assert.Contains("EvoLevel: MAX", s);
		h.Run("tap PrizeGet"); // the first custom's prize first
		Assert.Contains("PrizeName: Evolution Master", h.Show());
		Assert.True(Prize.C.GetPrize(PrizeFlg.EVOLUTION_MASTER));
		// Counting the payment-selection lines before and after the tap shows that OnEvo at MAX
		// opens no dialog.
		int dialogs = h.Output.Count(o => o == "SetPayMentSelection");
		h.Run("tap PrizeGet\nsend MyPooScreen OnEvo");
		Assert.Equal(dialogs, h.Output.Count(o => o == "SetPayMentSelection"));
		Assert.DoesNotContain("Label1:", h.Show());
	}

	[Fact]
	public void CrazyBrakeRefillIsFullNeedsFiveColonAndFills()
	{
		var h = MyPoo();
		// With the meter full, the refill only says so.
		h.Run("send MyPooScreen OnCrazyBrake\nsend Dialog OnYes");
		Assert.Contains("Label1: Full 'n'\\nCrazy Brake!", h.Show());
		h.Run("send Dialog OnBack");
		// From 0 crazy brakes and 0 colon, yes offers the shop, and the meter shows 0%.
		Save.C.SetCrazy(-5);
		h.Run("send MyPooScreen OnCrazyBrake");
		Assert.Contains("Label1: No Crazy Brake. \\nDo you want to use", h.Show());
		h.Run("send Dialog OnYes");
		Assert.Contains("Would you like\\nto purchase?", h.Show());
		Assert.Contains("CrazyMeter [mypoo_cb_meter] 0%", h.Show());
		// With 5 colon the refill takes all 5 and fills the brakes to 5. A full meter prints no
		// percent.
		h.Run("send Dialog OnNo\ngui 5colon get\nsend MyPooScreen OnCrazyBrake\nsend Dialog OnYes");
		Assert.Equal(5, Save.C.GetCrazy());
		string s = h.Show();
		Assert.Contains("CrazyMeter [mypoo_cb_meter]\n", s); // full
		Assert.Contains("ColonLabel: 0", s);
		Assert.DoesNotContain("Label1:", s);
	}

	[Fact]
	public void CostsRiseWithTheLevelAndStopAtTheCaps()
	{
		var h = MyPoo();
		var m = MyPooScreen.C;
		// Luck costs 100 coins or 1 colon at level 0, and 200 or 2 at level 1. Evolution costs
		// 1000 or 5 at form 1, and 2000 or 10 at form 2.
		Assert.Equal((100, 1), (m.OnLuckPointGet(), m.OnLuckColonGet()));
		Assert.Equal((1000, 5), (m.OnEvoPointGet(), m.OnEvoColonGet()));
		Save.C.SetLuckPlus1();
		Save.C.SetEvolutionPlus1();
		Assert.Equal((200, 2), (m.OnLuckPointGet(), m.OnLuckColonGet()));
		Assert.Equal((2000, 10), (m.OnEvoPointGet(), m.OnEvoColonGet()));
		// Thirteen raises in all stop luck at 10, and eleven stop evolution at form 8. At MAX,
		// OnLuck opens no payment dialog.
		for (int i = 0; i < 12; i++) Save.C.SetLuckPlus1();
		Assert.Equal(10, Save.C.GetLuck());
		m.OnLuckRefresh();
		Assert.Contains("LuckLevel: MAX", h.Show());
		h.Run("send MyPooScreen OnLuck");
		Assert.DoesNotContain("SetPayMentSelection", h.Output);
		for (int i = 0; i < 9; i++) Save.C.SetEvolutionPlus1();
		Assert.Equal(8, Save.C.GetEvolution());
	}

	[Fact]
	public void TooFewCoinsOrColonStopsThePayment()
	{
		var h = MyPoo();
		for (int i = 0; i < 3; i++) Save.C.SetBrakePlus1();
		h.Run("gui 1000Coins get");
		// Brake level 3 with 1000 minus 601, or 399 coins: OnPPPayOk already finds too few before
		// the yes, and the yes shows Not enough.
		Save.C.SetPoint(-601);
		h.Run("send MyPooScreen OnBrake");
		Assert.False(MyPooScreen.C.OnPPPayOk());
		h.Run("send Dialog OnYes");
		Assert.Contains("Label1: Not enough\\nCoin.", h.Show());
		h.Run("send Dialog OnBack\ngui 5colon get");
		// 5 minus 2, or 3 colon, is also too few at brake level 3. The dialog offers the shop
		// instead, and brake stays at 3.
		Save.C.SetColon(-2);
		h.Run("send MyPooScreen OnBrake\nsend Dialog OnNo");
		Assert.Contains("Label1: Not enough\\n\\n\\nWould you like\\nto purchase?", h.Show());
		h.Run("send Dialog OnYes\nwait 3");
		Assert.StartsWith("scene Shop", h.Show());
		Assert.Equal(3, Save.C.GetBrake());
	}

	// the next race reads the levels: Speed starts it faster, Brake brakes harder, Luck brings gacha items and saves at the edge
	[Fact]
	public void TheRaisedLevelsChangeTheNextRace()
	{
		var (run, slow, coins, x) = Race(0, 0);
		Assert.Equal((0, PanelSpriteStudio.C.gake_point + 5), (coins, x)); // an enemy (draw 11); over the edge (35 > 30)
		// Ten speed and brake levels must lengthen the first second's run by more than half and
		// more than double the speed braked away in a frame.
		var (run10, slow10, _, _) = Race(10, 0);
		Assert.True(run10 > 1.5f * run && slow10 > 2 * slow, $"run {run} -> {run10}, braking {slow} -> {slow10}");
		var (_, _, coins10, x10) = Race(0, 10);
		Assert.Equal((100, PanelSpriteStudio.C.gake_point), (coins10, x10)); // the item (10 of 1-90); saved (35 <= 30 + 4 x 10)
	}

	// a race after raising the levels: the metres run in the first second, the speed the brake takes in a frame,
	// the coins of the first pull, where the player ends when braking at 10875; random draws: the first of a seed each frame
	static (float run, float slow, int coins, float x) Race(int speedBrake, int luck)
	{
		var h = Game.Home();
		for (int i = 0; i < speedBrake; i++) { Save.C.SetSpeedPlus1(); Save.C.SetBrakePlus1(); }
		for (int i = 0; i < luck; i++) Save.C.SetLuckPlus1();
		// SetVirginPlay skips the tutorial race so play1 reaches the gacha. UnityEngine.Random is
		// seeded first so the run up to the gacha repeats.
		Save.C.SetVirginPlay();
		UnityEngine.Random.seed = 1;
		h.Run("tap play1\nwait 9");
		var p = PanelSpriteStudio.C.Player.transform;
		int seed = 1, coins = Save.C.GetPoint();
		// The handler reads the local seed on every frame, so each later change to seed changes
		// the draws of the frames that follow.
		Engine.Tweens += () => UnityEngine.Random.seed = seed;
		// This is the first seed whose fresh first draw is 11 of 1-100 and 10 of 1-90: the enemy
		// at luck 0, the 100-coin item at luck 10.
		seed = Enumerable.Range(1, 9999).First(s => new System.Random(s).Next(1, 101) == 11 && new System.Random(s).Next(1, 91) == 10);
		h.Run("drag gacha_lever 100 0\nwait 5");
		// Counts only the coins of the first pull.
		coins = Save.C.GetPoint() - coins;
		seed = 1; // draws 35 of 11-110 at the edge
		// After an item the enemy is still off screen, below x 0, so up to three more pulls bring
		// it in.
		for (int i = 0; i < 3 && PanelSpriteStudio.C.Enemy.transform.localPosition.x < 0; i++) h.Run("drag gacha_lever 100 0\nwait 5");
		// Step runs one frame and returns how far the player moved in it.
		float Step() { float a = p.localPosition.x; Engine.Step(); return p.localPosition.x - a; }
		while (p.localPosition.x <= CameraView.C.LinePoint) Step();
		float start = p.localPosition.x;
		h.Run("wait 1");
		float run = p.localPosition.x - start;
		while (p.localPosition.x < 10875) Step();
		h.Run("press BrakeNormal");
		// Two consecutive frames' moves after pressing the brake: their difference is the speed
		// lost in one frame.
		float slow = Step() - Step();
		h.Run("wait 4");
		return (run, slow, coins, p.localPosition.x);
	}

	[Fact]
	public void DebugButtonsClearTheAreasAndInitialiseTheData()
	{
		var h = MyPoo();
		// AllClear opens every area through area 5 and sends the game back to Title. Data
		// initialize wipes the save: 0 coins, and the MyPoo tutorial is due again.
		h.Run("gui AllClear\\n★\nwait 3\ntap StartButton\nwait 3");
		Assert.Contains("play5 [home_area5]", h.Show());
		h.Run("tap MyPooButton\nwait 3\ngui 1000Coins get\ngui Data initialize\nwait 3");
		Assert.StartsWith("scene Title", h.Show());
		Assert.Equal(0, Save.C.GetPoint());
		Assert.True(Save.C.GetVirginMyPoo());
	}
}
