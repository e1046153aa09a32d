/*
 * Exercises the option screen and the debug tools through the host. It covers the switches shown
 * by backer level and kept across visits, backer perks from a phone account, ranking and share
 * links, the record, credit and help pages, the rare enemy, and the debug buttons of MyPoo and the
 * race. KickStaterDebug raises the backer level by one a tap, and the switches are checked after
 * entering Option again through Reenter. Race reaches a real race by skipping the first race's
 * tutorial and tapping play1 again.
 */
using System.Linq;
using GooglePlayGames;
using PooPride.Host;
using UnityEngine;
using Xunit;

// Options, record, credits, backer perks and the debug tools
public class OptionsDebugTests
{
	/// <summary>
	/// ToOption goes from home to Option. Reenter leaves for home and enters Option again, so the
	/// screen is built for the current backer level.
	/// </summary>
	const string ToOption = "tap OptionButton\nwait 3", Reenter = "tap ButtonHome\nwait 3\ntap OptionButton\nwait 3";

	// a race of area 1 after the skipped tutorial, at the gacha
	static Host Race(Host h)
	{
		// The first play1 is the tutorial race, skipped back home. The second starts area 1's
		// race, and 9 s bring it to the gacha.
		h.Run(Game.SkipTutorial + "\ntap play1\nwait 9");
		return h;
	}

	[Fact]
	public void SwitchesShowTheirStateKeepItAndHideBelowTheirLevel()
	{
		var h = Game.Home();
		h.Run(ToOption);
		string s = h.Show();
		// At backer level 0 recording is on and the nightmare and high-speed switches are hidden.
		// A tap turns recording off, and Save keeps the change.
		Assert.Contains("EveryPlayRec [switch_on]", s);
		Assert.DoesNotContain("NightmareButton", s);
		Assert.DoesNotContain("HiSpeedButton", s);
		h.Run("tap EveryPlayRec");
		Assert.Contains("EveryPlayRec [switch_off]", h.Show());
		Assert.False(Save.C.GetVideoRecSwitch());

		// Three taps give level 3. The nightmare and high-speed switches appear, both off, while
		// low speed stays hidden.
		h.Run("tap KickStaterDebug\ntap KickStaterDebug\ntap KickStaterDebug\n" + Reenter);
		s = h.Show();
		Assert.Contains("label: Kicklebel_3", s);
		Assert.Contains("NightmareButton [switch_off]", s);
		Assert.Contains("HiSpeedButton [switch_off]", s);
		Assert.DoesNotContain("LowSpeedButton", s);
		h.Run("tap HiSpeedButton\ntap NightmareButton");
		// High speed sets the time scale to 1.5 at once.
		Assert.Equal(1.5f, Time.timeScale);
		// A fourth tap, level 4, shows the low-speed switch. The switches turned on at level 3
		// still show on after entering again.
		h.Run("tap KickStaterDebug\n" + Reenter);
		s = h.Show();
		Assert.Contains("HiSpeedButton [switch_on]", s);
		Assert.Contains("NightmareButton [switch_on]", s);
		Assert.Contains("LowSpeedButton [switch_off]", s);
		// Low speed and nightmare are each saved by their own tap.
		h.Run("tap LowSpeedButton\ntap NightmareButton");
		s = h.Show();
		Assert.Contains("LowSpeedButton [switch_on]", s);
		Assert.Contains("NightmareButton [switch_off]", s);
		Assert.True(Save.C.GetLowSpeed() && !Save.C.GetNightmare());
	}

	[Fact]
	public void ANightmareRaceTakesTheNightmareArtOnce()
	{
		var h = Game.Home();
		Save.C.SetNightmare(true);
		// The race's grass takes the nightmare image, and its line ends there.
		Assert.Contains("kusa [_nm]\n", Race(h).Show());
	}

	[Fact]
	public void KickStarterDebugCyclesTheLevelsAndWrapsToNone()
	{
		var h = Game.Home();
		h.Run(ToOption);
		// Each tap adds one level, from 1 up to 9, and a backer name is set. The tenth tap wraps
		// to 0, and the label shows the normal version.
		for (int i = 1; i <= 9; i++) { h.Run("tap KickStaterDebug"); Assert.Equal(i, Save.C.GetBackerLevel()); }
		Assert.Equal("青山", Save.C.GetBackerName());
		h.Run("tap KickStaterDebug");
		Assert.Equal(0, Save.C.GetBackerLevel());
		Assert.Contains("label: nomal ver", h.Show());
	}

	[Fact]
	public void RankingSharesAndPrivacyPolicy()
	{
		var h = Game.Home();
		for (int i = 0; i < 3; i++) Save.C.SetComboPlus1();
		// After three wins in a row, the ranking posts the best streak, 3, to the combo board as
		// its last output line.
		h.Run(ToOption + "\nsend OptionScreen OnRanking");
		Assert.Equal("  LEADERBOARD_ID_COMBO_MAX: 3", h.Output.Last());
		// The two shares and the policy link are the last three URLs opened, in that order.
		h.Run("send OptionScreen OnFacebook\nsend OptionScreen OnTwitter\ntap Privacypolicy");
		var urls = h.Output.Where(o => o.StartsWith("open URL")).ToList();	// (the first share also unlocks an achievement)
		Assert.StartsWith("open URL https://www.facebook.com/sharer/", urls[^3]);
		Assert.StartsWith("open URL https://twitter.com/intent/tweet", urls[^2]);
		Assert.Equal("open URL http://game-site.example/en/contact-us/plizarypolicy/", urls[^1]);

		// signed out: the ranking signs in first, then shows the board
		((PlayGamesPlatform)Social.Active).SignOut();
		h.Output.Clear();
		h.Run("send OptionScreen OnRanking");
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("  LEADERBOARD_ID_COMBO_MAX: 3", h.Output);

		// In Japanese, the policy link takes the Japanese path and the record's title label is in
		// Japanese.
		h = Game.Home("ja_JP.UTF-8");
		h.Run(ToOption + "\ntap Privacypolicy");
		Assert.Equal("open URL http://game-site.example/ja/contact-us/plizarypolicy/", h.Output.Last());
		h.Run("tap ButtonRecord\nwait 3");
		Assert.Contains("option_record_title [option_record_title]\n  Label: 連勝", h.Show()); // the record in Japanese
	}

	[Fact]
	public void RecordShowsTheBestStreakAndCreditAndHelpGoBack()
	{
		var h = Game.Home();
		h.Run(ToOption + "\ntap ButtonRecord\nwait 3");
		// With no streak the record shows no streak icon. After three wins it shows the count and
		// the first icon.
		Assert.DoesNotContain("rensho_1", h.Show());
		Save.C.SetComboPlus1(); Save.C.SetComboPlus1(); Save.C.SetComboPlus1();
		h.Run("send MaxCombo OnBack\nwait 3\ntap ButtonRecord\nwait 3");
		string s = h.Show();
		Assert.StartsWith("scene Record", s);
		Assert.Contains("Label: Consecutive Wins", s);
		Assert.Contains("combo: 3", s);
		Assert.Contains("rensho_1 [rensho_1]", s);
		// Credit and Help each return to Option through their back buttons.
		h.Run("send MaxCombo OnBack\nwait 3\ntap ButtonCredit\nwait 3");
		Assert.StartsWith("scene Credit", h.Show());
		h.Run("tap ButtonBack\nwait 3\ntap ButtonHelp\nwait 3");
		Assert.StartsWith("scene Help", h.Show());
		h.Run("tap ButtonBack\nwait 3");
		Assert.StartsWith("scene Option", h.Show());
	}

	[Fact]
	public void BackerAccountFromThePhoneBringsItsPerks()
	{
		var h = Game.New();
		// A listed account sent before the first start becomes backer level 8 with its name. Its
		// present shows 2000 coins and pays 2000 coins and 60 colon on closing, only once.
		State.C.JavaMessage("backer01@example.com"); // as the phone would, before State looks
		h.Run("tap CautionScene\nwait 3\ntap StartButton\nwait 3\ntap ButtonOK\nwait 3");
		Assert.Equal(8, Save.C.GetBackerLevel());
		Assert.Equal("バッカー01", Save.C.GetBackerName());
		string s = h.Show();
		Assert.Contains("Label2: バッカー01", s);
		Assert.Contains("dec1: 2000", s);
		h.Run("send Dialog OnBack\nwait 1");
		Assert.Equal((2000, 60), (Save.C.GetPoint(), Save.C.GetColon()));
		h.Run(ToOption + "\n" + "tap ButtonHome\nwait 3");
		Assert.DoesNotContain("Label2", h.Show()); // the present comes once
		// In a race, the backer's thanks and the gold gacha lever show.
		s = Race(h).Show();
		Assert.Contains("BackerName: Thanks バッカー01!!", s);
		Assert.Contains("gacha_lever [gacha_lever_gold]", s);
	}

	[Fact]
	public void NoAccountOrOneOffTheListBringsNoPerk()
	{
		var h = Game.Home();
		// No account, and an account not on the list, both leave the level at 0, so the race shows
		// neither perk.
		Assert.Equal(0, Save.C.GetBackerLevel());
		h = Game.New();
		State.C.JavaMessage("someone@example.com");
		h.Run("tap CautionScene\nwait 3\ntap StartButton\nwait 3\ntap ButtonOK\nwait 3");
		Assert.Equal(0, Save.C.GetBackerLevel());
		string s = Race(h).Show();
		Assert.DoesNotContain("Thanks", s);
		Assert.DoesNotContain("gacha_lever_gold", s);
	}

	[Fact]
	public void RareEnemyComesOnlyFromLevelSix()
	{
		var h = Race(Game.Home());
		var enemy = PanelSpriteStudio.C.Enemy;
		// Seed 11 makes the rolls repeatable. Five hundred rolls at level 5 never pick the rare
		// enemy; at level 6 the rolls go on until one does.
		UnityEngine.Random.seed = 11;
		Save.C.SetBackerLevel(5);
		for (int i = 0; i < 500; i++) { enemy.OnEnemyStartChar(); Assert.False(enemy.RareChar); }
		Save.C.SetBackerLevel(6);
		for (int i = 0; i < 500 && !enemy.RareChar; i++) enemy.OnEnemyStartChar(); // the roll of each race (1 in 49)
		// OnEnemyListSet puts the rolled enemy into the race. The pulls repeat while the gacha
		// gives items, until enemy 34's scene is loaded.
		enemy.OnEnemyListSet();
		for (int i = 0; i < 4 && !h.Output.Contains("load scene e34 (additive)"); i++) h.Run("drag gacha_lever 100 0\nwait 3"); // an item: pull again
		Assert.Contains("load scene e34 (additive)", h.Output);
		h.Run("wait 5");
		Assert.EndsWith("music BGM5", h.Show()); // she enters as a boss does
	}

	[Fact]
	public void DebugMyPooGivesCoinsColonAllClearAndInitialise()
	{
		var h = Game.Home();
		h.Run("tap MyPooButton\nwait 3\ngui 1000Coins get\ngui 5colon get");
		// The debug buttons give 1000 coins and 5 colon.
		Assert.Equal((1000, 5), (Save.C.GetPoint(), Save.C.GetColon()));
		h.Run("gui AllClear\\n★\nwait 4");
		Assert.StartsWith("scene Title", h.Show());
		// AllClear gives each of the 34 enemies one star, returns to Title and opens area 5.
		Assert.All(Enumerable.Range(0, 34), i => Assert.Equal(1, Save.C.GetEnemyStars(i)));
		h.Run("tap StartButton\nwait 3");
		Assert.Contains("play5 [home_area5]", h.Show());
		h.Run("tap MyPooButton\nwait 3\ngui ★★★\nwait 4");
		// ★★★ gives enemy 33 three stars.
		Assert.Equal(3, Save.C.GetEnemyStars(33));
		h.Run("tap StartButton\nwait 3\ntap MyPooButton\nwait 3\ngui Data initialize\nwait 4");
		Assert.StartsWith("scene Title", h.Show());
		// Data initialize zeroes coins, colon and stars, so the next start is a new player's login
		// bonus.
		Assert.Equal((0, 0, 0), (Save.C.GetPoint(), Save.C.GetColon(), Save.C.GetEnemyStars(0)));
		h.Run("tap StartButton\nwait 3");
		Assert.StartsWith("scene LoginBonus", h.Show()); // a new player again
	}

	[Fact]
	public void DebugEnemyPickForcedWinLabelsAndTheSwitchesInARace()
	{
		UnityEngine.Random.seed = 1; // a gacha that brings an opponent, not an item
		var h = Game.Home();
		h.Run(Game.SkipTutorial + "\n" + ToOption); // the first visit turns recording on
		// Four KickStaterDebug taps reach level 4, where low speed can be turned on before the
		// race.
		h.Run("tap KickStaterDebug\ntap KickStaterDebug\ntap KickStaterDebug\ntap KickStaterDebug\n" + Reenter + "\ntap LowSpeedButton\ntap ButtonHome\nwait 3\ntap play1\nwait 9");
		// The debug buttons pick enemy 6 and a forced win. The lever starts the race, and by 14 s
		// low speed's slow motion is on.
		h.Run("gui\ngui 6\ngui Win\ndrag gacha_lever 100 0\nwait 14");
		Assert.Equal(0.4f, Time.timeScale); // low speed: slow motion near the cliff
		h.Run("wait 13");
		// The forced win counts with no brake pressed, and the video share goes to the recorder.
		Assert.Equal(1, Save.C.GetCombo()); // won without braking
		h.Run("tap VIDEO_Share");
		Assert.StartsWith("Everyplay: share video", h.Output.Last());
		h.Run("tap result_button_next\nwait 9\ndrag gacha_lever 100 0\nwait 20"); // the picked enemy comes next
		// The pick of button 6 shows as CharNo 5 in the next race, which ends in a second win.
		Assert.Equal(5, PanelSpriteStudio.C.Enemy.CharNo);
		Assert.Equal(2, Save.C.GetCombo());
		// OnText puts a line break before the text, and the fps label shows a number.
		DebugMsg.C.OnText("hello");
		string s = h.Show();
		Assert.Contains("DebugMsg: \\nhello", s);
		Assert.Matches(@"fps: fps:\d+", s);
	}
}
