using System.Linq;
using System.Text.RegularExpressions;
using PooPride.Host;
using UnityEngine;
using Xunit;

// The complete book (enemies, prizes) and the prizes' rules.
public class BookPrizeTests
{
	/// <summary>
	/// A met enemy: its sprite without "black" and at least one small star. Group 1 is the chara
	/// number, e.g. "chara8 [compbook_chara_e5]\n  Stars0 [compbook_rank_on_small]\n".
	/// </summary>
	const string Met = @"chara(\d+) \[compbook_chara_e\d+\]\n(  Stars\d \[compbook_rank_on_small\]\n)+";

	/// <summary>
	/// Only an active object counts; an inactive one with the same name does not.
	/// </summary>
	static bool Active(string name) => Engine.Objects.Any(g => g.name == name && g.activeInHierarchy);

	// a race from home as the player runs it: the gacha pulled until an enemy comes, braked near the cliff (or not at all), then home
	static void Race(Host h, bool brake = true)
	{
		h.Run("tap play1\nwait 9\ndrag gacha_lever 100 0\nwait 8");
		// Up to five more pulls, stopping as soon as the lever is gone because an enemy came.
		for (int i = 0; i < 5 && Active("gacha_lever"); i++) h.Run("drag gacha_lever 100 0\nwait 8");
		// Braked 5.5 s after the pull and held for 2 s; with no brake it just waits 8 s.
		h.Run(brake ? "wait 5.5\npress BrakeNormal\nwait 2\nrelease BrakeNormal" : "wait 8");
		// Waits at most 20 s for the result; if it never comes, the caller's asserts fail instead.
		for (int i = 0; i < 20 && !Active("result_button_home"); i++) h.Run("wait 1");
		h.Run("wait 3");
	}

	[Fact]
	public void TheBookAfterTwoWonRacesShowsBothEnemiesAndNewOnTheNewOne()
	{
		var h = Game.Home();
		// Set after Game.Home, so the seed governs the races, not the boot.
		UnityEngine.Random.seed = 2;	// with it the first two races are won
		h.Run(Game.SkipTutorial);
		Race(h);
		Assert.Contains("PrizeName: First Win", h.Show());	// the prize popup
		Assert.Equal(1, Save.C.GetEnemyAll());
		h.Run("tap Compbook_button_get\nwait 6");	// the result's book button
		string book = h.Show();
		Assert.Contains("CharaCount: 1/34", book);
		var first = Regex.Match(book, Met + "  NEW \\[compbook_new\\]");
		Assert.True(first.Success, book);
		// The other 33 of the 34 enemies are unmet and drawn black.
		Assert.Equal(33, Regex.Matches(book, @"chara\d+ \[compbook_chara_e\d+\] black").Count);

		// its page: number, name, type, stars, its animation; the NEW mark goes
		string n = first.Groups[1].Value;
		h.Run("tap chara" + n + "\nwait 1");
		string page = h.Show();
		Assert.Contains("EnemyNo: " + n, page);
		Assert.Matches(@"Name \[compbook_name_e\d+\]", page);
		Assert.Matches(@"type \[compbook_type_\w+\]", page);
		Assert.Contains("Stars0 [compbook_rank_on]\n  Stars1 [compbook_rank_on]\n  Stars2 [compbook_rank_off]", page);	// won with 2 stars
		// With 2 stars the comment hints at the third.
		Assert.Contains("Coment: Win with 3 stars", page);
		Assert.Matches(@"ssp <e\d+_wait_anime_1_ssa>", page);
		// Opening the page clears that enemy's NEW.
		Assert.DoesNotMatch(Met + "  NEW", page);
		h.Run("send CompBookScreen OnBack\nwait 3");
		Assert.StartsWith("scene StageSelect", h.Show());

		// Up to four more races until a second enemy is met; each ends back home.
		for (int i = 0; i < 4 && Save.C.GetEnemyAll() < 2; i++) { Race(h); h.Run("tap result_button_home\nwait 5"); }
		h.Run("tap CompBook\nwait 3");
		book = h.Show();
		Assert.Contains("CharaCount: 2/34", book);
		Assert.Equal(2, Regex.Matches(book, Met).Count);
		var news = Regex.Matches(book, Met + "  NEW \\[compbook_new\\]");
		Assert.Single(news);
		// NEW stays only on the enemy met last.
		Assert.NotEqual(n, news[0].Groups[1].Value);
	}

	[Fact]
	public void TheBookShowsEachEnemysStarsAndNewAndItsPageTheBossMarkAndTheWholeAnimation()
	{
		var h = Game.Home();
		Save.C.SetEnemyStars_Area(7, 3);	// area 1's boss (e5), 3 stars
		Save.C.SetEnemyStars_Area(1, 2);
		Save.C.SetAreaNo(6);	// the secret area's enemy, won as the result does: stars and NEW
		Save.C.SetEnemyStars_Area(0, 1);
		Save.C.SetNewEnemyTrue(0);
		Save.C.SetAreaNo(1);
		h.Run("tap CompBook\nwait 3");
		string book = h.Show();
		Assert.Contains("chara8 [compbook_chara_e5]\n  Stars0 [compbook_rank_on_small]\n  Stars1 [compbook_rank_on_small]\n  Stars2 [compbook_rank_on_small]\n", book);
		// Enemy 2 has exactly two stars: chara3 follows right after.
		Assert.Contains("chara2 [compbook_chara_e2]\n  Stars0 [compbook_rank_on_small]\n  Stars1 [compbook_rank_on_small]\n  chara3", book);
		Assert.Contains("chara1 [compbook_chara_e1] black", book);
		// The secret area's enemy is the book's last entry, chara34.
		Assert.Contains("chara34 [compbook_chara_e34]\n  Stars0 [compbook_rank_on_small]\n  NEW [compbook_new]", book);
		h.Run("tap chara3\nwait 1");
		Assert.DoesNotContain("EnemyNo", h.Show());	// an enemy not met opens nothing
		h.Run("tap chara8\nwait 1");
		string page = h.Show();
		Assert.Contains("Boss [compbook_boss]", page);
		// Three stars give the last comment.
		Assert.Contains("Coment: Complete!", page);
		Assert.Contains("type [compbook_type_brake]", page);
		Assert.Contains("Stars0 [compbook_rank_on]\n  Stars1 [compbook_rank_on]\n  Stars2 [compbook_rank_on]", page);
		Assert.Contains("ssp <e5_wait_anime_1_ssa>", h.Show());
		// About 7 s into the page the animation switches to running, 12 s later to the victory
		// pose.
		h.Run("wait 7");	// three waits, then it runs, then its victory pose
		Assert.Contains("ssp <e5_run_anime_1_ssa>", h.Show());
		h.Run("wait 12");
		Assert.Contains("ssp <e5_win_anime_1_ssa>", h.Show());
		h.Run("tap chara2\nwait 1");
		// The boss mark shows only for the boss.
		Assert.DoesNotContain("Boss [compbook_boss]", h.Show());
	}

	[Fact]
	public void ThePrizePageListsThePrizesWithNewUntilSeenAndEachCallerOpensItsPage()
	{
		var h = Game.Home();
		Prize.C.SetPrizeCounter(PrizeFlg.WIN_COUNT1);
		h.Run("tap OptionButton\nwait 3");
		// One count wins First Win; the option screen's prize tab then shows NEW.
		Assert.Contains("ButtonPrize [buttonprize]\n  NEW [compbook_new]", h.Show());
		h.Run("tap ButtonPrize\nwait 3");
		string list = h.Show();
		// 18 prizes, one line each: ★ won, ☆ not yet.
		Assert.Equal(18, Regex.Matches(list, "[★☆] ").Count);
		// Show prints the label's line breaks as \n.
		Assert.Contains("★ First Win NEW!\\n☆ All Pride Stars\\n", list);
		Assert.DoesNotContain("CharaCount", list);
		Assert.DoesNotContain("NEW [compbook_new]", list);	// the prize tab's NEW cleared
		h.Run("tap ButtonChara\nwait 1\ntap ButtonPrize\nwait 1");
		// Listing the prizes cleared their NEW!, so reopening shows none.
		Assert.Contains("★ First Win\\n", h.Show());
		h.Run("send CompBookScreen OnBack\nwait 3");
		string option = h.Show();
		// Back returns to the screen the book was opened from.
		Assert.StartsWith("scene Option", option);
		Assert.DoesNotContain("NEW", option);

		// from home the book opens on the enemies, and back goes home
		Save.C.SetCharaTabNew(true);
		h.Run("tap ButtonHome\nwait 3");
		Assert.Contains("CompBook <compbook_button_home_anime_1_ssa>", h.Show());	// the book button's NEW animation
		h.Run("tap CompBook\nwait 3");
		string book = h.Show();
		Assert.Contains("CharaCount: 0/34", book);
		Assert.DoesNotContain("PrizeList", book);
		// Opening the enemy tab clears its NEW.
		Assert.False(Save.C.GetCharaTabNew());
		h.Run("send CompBookScreen OnBack\nwait 3");
		Assert.StartsWith("scene StageSelect", h.Show());
		// With the NEW seen, the home button's animation turns back from the NEW one.
		Assert.Contains("CompBook <compbook_button_get_anime_1_ssa>", h.Show());
	}

	[Fact]
	public void APrizeIsWonOnceAtItsGoalWithOnePopupAndALossResetsTheStreak()
	{
		var h = Game.Home();
		// Four of five wins: not won yet, and Show opens no popup.
		for (int i = 0; i < 4; i++) Prize.C.SetPrizeCounter(PrizeFlg.WIN_COUNT5);
		Prize.C.Show(PrizeFlg.WIN_COUNT5);
		Assert.False(Prize.C.GetPrize(PrizeFlg.WIN_COUNT5));
		Assert.False(Active("PrizeGet"));
		Prize.C.SetPrizeCounter(PrizeFlg.WIN_COUNT5);
		Assert.True(Prize.C.GetPrize(PrizeFlg.WIN_COUNT5) && Prize.C.GetPrizeNew(PrizeFlg.WIN_COUNT5) && Prize.C.GetPrizeTabNew());
		// Winning reports the achievement to Google Play.
		Assert.Equal("Google Play: achievement unlocked ACHIEVEMENT_ID_WIN_COUNT5", h.Output.Last());

		// the popup, once; a second prize waits for the first to be closed
		Prize.C.SetPrizeCounter(PrizeFlg.FIRST_SHOP);
		// A second Show of the same prize adds no second popup; FIRST_SHOP waits its turn.
		Prize.C.Show(PrizeFlg.WIN_COUNT5);
		Prize.C.Show(PrizeFlg.WIN_COUNT5);
		Prize.C.Show(PrizeFlg.FIRST_SHOP);
		// One frame for the popup to appear.
		Engine.Step();
		Assert.Contains("PrizeName: 5 Wins in a Row\n  PrizeIcon [prize_icon_win_count5]", h.Show());
		h.Run("tap PrizeGet");
		Assert.Contains("PrizeName: First Purchase", h.Show());
		h.Run("tap PrizeGet");
		Assert.False(Active("PrizeGet"));

		// counted past the goal, it is not won again
		Prize.C.SetPrizeNew(PrizeFlg.WIN_COUNT5, false);
		// Counted to 10, past the goal of 5: not won a second time, so NEW stays off.
		for (int i = 0; i < 5; i++) Prize.C.SetPrizeCounter(PrizeFlg.WIN_COUNT5);
		Prize.C.Show(PrizeFlg.WIN_COUNT5);
		Assert.False(Prize.C.GetPrizeNew(PrizeFlg.WIN_COUNT5));
		Assert.False(Active("PrizeGet"));

		// a lost race (no brake: over the cliff) resets the streaks: 9 wins, a loss, 1 win are no 10 in a row
		for (int i = 0; i < 9; i++) Prize.C.SetPrizeCounter(PrizeFlg.WIN_COUNT10);
		h.Run(Game.SkipTutorial);
		Race(h, false);
		Assert.Contains("ResultCombo: 0", h.Show());	// lost
		// After the loss the streak is 1, not 10.
		Prize.C.SetPrizeCounter(PrizeFlg.WIN_COUNT10);
		Assert.False(Prize.C.GetPrize(PrizeFlg.WIN_COUNT10));
	}
}
