/*
 * Drives a new player's home screen through the host and checks the area pages, the header, the
 * play and life buttons with their dialogs, and the lives with their recovery timer. Checks read
 * Show's text dump or the save singletons. Lives are set straight through LifeSave.C and read back
 * after the host has run frames. Time spent away is faked by moving Engine.ClockOffset forward,
 * and each test here that moves it sets it back to zero in a finally block, since the offset
 * outlives the test. The worked timings take one life to come back every 300 s, as the asserted
 * timer labels show.
 */
using PooPride.Host;
using UnityEngine;
using Xunit;

// The home screen (area pages, HUD, play button, dialogs) and the lives with their timer
public class HomeLivesTests
{
	// the phone's clock moves on by s seconds from now (Engine.ClockOffset is static: tests put it back)
	static void Later(double s) => Engine.ClockOffset += System.TimeSpan.FromSeconds(s);

	[Fact]
	public void AreaPagesCentreNameAndStoreTheArea()
	{
		// A new player starts centred on area 1. Its name plate shows area 1's image and only the
		// right arrow is drawn. Neither the locked area 2 nor the survival page 0 has a play
		// button yet.
		var h = Game.Home();
		string s = h.Show();
		Assert.Contains("home_areaname_1 [home_areaname_1]", s);
		Assert.Contains("yajirusi_right [yajirusi_right]", s);
		Assert.DoesNotContain("yajirusi_left", s);
		Assert.DoesNotContain("play2", s); // locked
		Assert.DoesNotContain("play0", s);
		// Dragging 700 to the left moves one page on. Center2.No becomes 1, the index of the
		// second page, and the plate keeps its object name while its image becomes area 2's.
		h.Run("drag StageSelect -700 0");
		Assert.Equal(1, global::StageSelect.C.Center2.No);
		Assert.Contains("home_areaname_1 [home_areaname_2]", h.Show());

		// all stars (enemy 33 too) and backer level 9: the survival page and area 6 come in
		global::Save.C.SetBackerLevel(9);
		global::Save.C.SetBackerPresent();
		global::Save.C.SetVirginPlay();
		global::Save.C.SetDebugPooFlag(1);
		h.Run("wait 3\ntap StartButton\nwait 8\nsend Dialog OnBack"); // area 6 newly open: its unlock, then the share dialog
		s = h.Show();
		Assert.Contains("play0 [home_area0]", s);
		Assert.Contains("play6 [home_area6]", s);
		// Pressing and releasing a play button stores its area: here area 0.
		h.Run("press play0\nrelease play0");
		Assert.Equal(0, global::Save.C.GetAreaNo());
		// Going home through the options centres the home screen on the stored area. Area 0's page
		// shows both arrows, and area 6, the last page, has no right arrow.
		h.Run("tap OptionButton\nwait 3\ntap ButtonHome\nwait 3");
		s = h.Show();
		Assert.Contains("home_areaname_1 [home_areaname_0]", s);
		Assert.Contains("yajirusi_left", s);
		Assert.Contains("yajirusi_right", s);
		h.Run("press play6\nrelease play6\ntap OptionButton\nwait 3\ntap ButtonHome\nwait 3");
		s = h.Show();
		Assert.Contains("home_areaname_1 [home_areaname_6]", s);
		Assert.DoesNotContain("yajirusi_right", s);
	}

	[Fact]
	public void HudShowsLivesCoinsColonAndTheTimer()
	{
		var h = Game.Home();
		string s = h.Show();
		// With full lives the life button shows its full image and the timer reads 0:00.
		Assert.Contains("life_num: 10", s);
		Assert.Contains("LifeButton [home_button_life_full]", s);
		Assert.Contains("TimeLabel: 0:00", s);
		global::Save.C.SetPoint(1234);
		global::Save.C.SetColon(7);
		LifeSave.C.SetLife(-2);
		// Losing two lives starts the timer. After 10 s, 290 s are left, shown as 4:50, so the
		// label starts with 4:5.
		h.Run("wait 10");
		s = h.Show();
		Assert.Contains("PPLabel: 1234", s);
		Assert.Contains("ColonLabel: 7", s);
		Assert.Contains("life_num: 8", s);
		Assert.Contains("LifeButton [home_button_life]", s);
		Assert.Contains("TimeLabel: 4:5", s);
		// After 295 s more, 305 s in all, one life is back (8 becomes 9). The timer restarted 5 s
		// ago, so 295 s are left, shown as 4:55.
		h.Run("wait 295");
		Assert.Contains("life_num: 9", h.Show());
		Assert.Contains("TimeLabel: 4:5", h.Show());
	}

	[Fact]
	public void PlayButtonWithoutLivesOffersColon()
	{
		var h = Game.Home();
		// A new player's first race loads Play for the tutorial. SKIP brings the player home, so
		// the next play1 tap is a normal start.
		h.Run("tap play1\nwait 3");
		Assert.Contains("load scene Play", h.Output);
		h.Run("gui SKIP\nwait 5");
		global::Save.C.SetColon(7);
		LifeSave.C.SetLife(-10);
		// Output is cleared so the check below sees only this tap: with 0 lives it loads no scene
		// and opens the refill offer instead.
		h.Output.Clear();
		h.Run("tap play1\nwait 3");
		Assert.DoesNotContain("load scene Play", h.Output);
		Assert.Contains("Label1: No lives.\\nWant to \\nreplenish?", h.Show());
		Assert.Contains("Timelabel: 4:5", h.Show());
		// Yes refills the lives to 10 and takes 5 colon, so 7 colon leave 2.
		h.Run("send Dialog OnYes");
		Assert.Equal(10, LifeSave.C.GetLife());
		Assert.Equal(2, global::Save.C.GetColon());
		Assert.Contains("Life\\nrestored!", h.Show());

		// too few colon: from the life button, the shop is offered
		LifeSave.C.SetLife(-1);
		// With 9 lives and 2 colon, the refill from LifeButton fails. The dialog says there is not
		// enough, the lives stay at 9, and a second yes goes to the shop.
		h.Run("send Dialog OnBack\ntap LifeButton\nsend Dialog OnYes");
		Assert.Contains("Not enough", h.Show());
		Assert.Equal(9, LifeSave.C.GetLife());
		h.Run("send Dialog OnYes\nwait 3");
		Assert.StartsWith("scene Shop", h.Show());
	}

	[Fact]
	public void LivesComeBackWhileClosedAndInTheRace()
	{
		var h = Game.Home();
		try
		{
			LifeSave.C.SetLife(-5);
			h.Run("wait 100\nquit");
			Later(550); // closed 550 s (the phone's clock keeps the run's waits): 200 to the first life, 300 to the next, 50 on
			// A new host on the same save folder reloads the lives from disk: 5 plus the two lives
			// of the 550 s gives 7. The 50 s already past plus the 6 s of waits to reach home
			// leave about 244 s, shown as 4:04.
			h = new Host(ZDatabase.Folder, "en_US.UTF-8");
			h.Start();
			Assert.Equal(7, LifeSave.C.GetLife());
			h.Run("tap CautionScene\nwait 3\ntap StartButton\nwait 3");
			Assert.Contains("life_num: 7", h.Show());
			Assert.Contains("TimeLabel: 4:0", h.Show());

			h.Run("tap play1\nwait 3\ngui SKIP\nwait 5\ntap play1\nwait 5");
			Later((UnityTimer.C.TargetTime - DateTime.Now).TotalSeconds - 1); // the race goes on until the next life
			string seen = "";
			// Twelve waits of 0.3 s at the most, about 3.6 s, watch for the notice, so the life
			// arrives during the race. The lives go from 7 to 8 and Play stays the scene.
			for (int i = 0; i < 12 && !seen.Contains("replenished"); i++) { h.Run("wait 0.3"); seen = h.Show(); }
			Assert.StartsWith("scene Play", seen);
			Assert.Contains("Label: Time\\nreplenished!", seen);
			Assert.Equal(8, LifeSave.C.GetLife());
			h.Run("wait 1");
			Assert.Contains("TimeLabel: 4:5", h.Show()); // the race's header counts to the next one
		}
		finally { Engine.ClockOffset = System.TimeSpan.Zero; }
	}

	[Fact]
	public void BackerPresentOnceAndLifeUpAdvice()
	{
		var h = Game.Home();
		// At backer level 5 with no lives, going home through the options shows the backer present
		// first. Closing it pays 2000 coins and 60 colon, only once.
		global::Save.C.SetBackerLevel(5);
		LifeSave.C.SetLife(-10);
		h.Run("tap OptionButton\nwait 3\ntap ButtonHome\nwait 3");
		Assert.Contains("Grab your reward!", h.Show());
		h.Run("send Dialog OnBack\nwait 1");
		Assert.Equal(2000, global::Save.C.GetPoint());
		Assert.Equal(60, global::Save.C.GetColon());
		Assert.DoesNotContain("Grab your reward!", h.Show());

		// On the next visit the present is gone and the life-up advice comes instead, hiding the
		// MyPoo button while it is open. Its yes leads to the shop, and back home it is not
		// offered again.
		h.Run("tap OptionButton\nwait 3\ntap ButtonHome\nwait 3");
		string s = h.Show();
		Assert.DoesNotContain("Grab your reward!", s);
		Assert.Contains("increase from 10→30", s);
		Assert.DoesNotContain("MyPooButton", s);
		h.Run("send Dialog OnYes\nwait 3");
		Assert.StartsWith("scene Shop", h.Show());
		h.Run("send BillingScreen OnBack\nwait 3");
		Assert.DoesNotContain("increase from 10→30", h.Show()); // once
	}

	[Fact]
	public void NewAreaUnlocksThenShareDialog()
	{
		var h = Game.Home();
		LifeSave.C.SetLife(-4);
		global::Save.C.PreStageUnLock(2); // what a boss win of area 1 does
		// Closing the wipe with ClearHome brings the player home as after a boss win. At 4 s area
		// 2 is still hidden; by 7 s its page has scrolled in with its button, and the share dialog
		// is up.
		CameraWipeout.C.OnClose(SceneSelection.ClearHome);
		h.Run("wait 4");
		Assert.DoesNotContain("play2", h.Show());
		h.Run("wait 3");
		string s = h.Show();
		Assert.Contains("play2 [home_area2]", s);
		Assert.Contains("home_areaname_1 [home_areaname_2]", s);
		Assert.Contains("Area 1 cleared!\\nTell friends!", s);
		// Yes and No each open one service's share page carrying the area's message.
		h.Run("send Dialog OnYes\nsend Dialog OnNo");
		Assert.Contains(h.Output, o => o.StartsWith("open URL https://twitter.com/intent/tweet") && o.Contains("Area%201%20cleared"));
		Assert.Contains(h.Output, o => o.StartsWith("open URL https://www.facebook.com/sharer/sharer.php") && o.Contains("Area%201%20cleared"));
		// Closing after a share thanks the player and refills the lives, from 6 back to 10.
		h.Run("send Dialog OnBack");
		Assert.Contains("thank you", h.Show());
		Assert.Equal(10, LifeSave.C.GetLife());

		// no share: back just closes, the lives stay
		LifeSave.C.SetLife(-4);
		// Without a share, back only closes the dialog and the 6 lives stay; area 3 still opens.
		h.Run("send Dialog OnBack");
		global::Save.C.PreStageUnLock(3);
		h.Run("tap OptionButton\nwait 3\ntap ButtonHome\nwait 7\nsend Dialog OnBack");
		Assert.DoesNotContain("Label1", h.Show());
		Assert.Equal(6, LifeSave.C.GetLife());
		Assert.Contains("play3 [home_area3]", h.Show());
	}

	[Fact]
	public void LifeClampAndMaximum()
	{
		Game.New();
		// Lives stay between 0 and the maximum. 10 plus 5 stays at 10, and 0 minus 20 stops at 0
		// and starts the timer.
		LifeSave.C.SetLife(5);
		Assert.Equal(10, LifeSave.C.GetLife());
		Assert.True(LifeSave.C.GetLifeMaxCheck());
		LifeSave.C.SetLife(-20);
		Assert.Equal(0, LifeSave.C.GetLife());
		Assert.True(UnityTimer.C.isCounting);
		// SetLifeUp8 raises the maximum to 30 and fills it. From 29, adding 3 is capped at 30, and
		// at the maximum the timer stops.
		LifeSave.C.SetLifeUp8();
		Assert.Equal(30, LifeSave.C.GetLife());
		LifeSave.C.SetLife(-1);
		Assert.False(LifeSave.C.GetLifeMaxCheck());
		LifeSave.C.SetLife(3);
		Assert.Equal(30, LifeSave.C.GetLife());
		Assert.False(UnityTimer.C.isCounting);
	}

	[Fact]
	public void RecoveryCountAfterAGap()
	{
		var h = Game.New();
		try
		{
			// This leaves 1 life; after the 100 s wait the next life is 200 s away.
			LifeSave.C.SetLife(-9);
			h.Run("wait 100");
			Engine.Focus(false);
			Later(1000); // in the background: 200 + 2 × 300 + 200: three lives, 100 s to the next
			Engine.Focus(true);
			Assert.Equal(4, LifeSave.C.GetLife());
			Assert.InRange((UnityTimer.C.TargetTime - DateTime.Now).TotalSeconds, 98, 101);
			Engine.Focus(false);
			// An hour away is more than the 6 missing lives need, so the lives stop at 10 and the
			// timer stops.
			Later(3600);
			Engine.Focus(true);
			Assert.Equal(10, LifeSave.C.GetLife());
			Assert.False(UnityTimer.C.isCounting);
		}
		finally { Engine.ClockOffset = System.TimeSpan.Zero; }
	}

	[Fact]
	public void LoginBonusOnceADay()
	{
		Game.Home();
		try
		{
			// Home has already taken today's bonus. A day later GetLoginBonus grants it once, and
			// a second call the same day returns false.
			Assert.False(global::Save.C.GetLoginBonus());
			Later(24 * 3600);
			Assert.True(global::Save.C.GetLoginBonus());
			Assert.False(global::Save.C.GetLoginBonus());
		}
		finally { Engine.ClockOffset = System.TimeSpan.Zero; }
	}
}
