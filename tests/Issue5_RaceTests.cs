using System;
using System.Linq;
using PooPride.Host;
using UnityEngine;
using Xunit;

// The race in the Play scene: gacha, run, brakes, judge, result, boss and area clear.
public class Issue5_RaceTests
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

	static void Until(Func<bool> done, float seconds = 60) { for (int i = 0; i < seconds * 30 && !done(); i++) Engine.Step(); Assert.True(done()); }

	// pulls the lever until the enemy comes, then waits for the countdown's end
	static void Start(Host h)
	{
		for (int i = 0; i < 10 && E.localPosition.x < 0; i++) h.Run("drag gacha_lever 100 0\nwait 5");
		Until(() => P.localPosition.x > CameraView.C.LinePoint);
	}

	// both stop where a test puts them, then the judge speaks
	static void Judge(Host h, float player, float enemy)
	{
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
		Start(h);
		Until(() => P.localPosition.x >= 10750);
		h.Run("press BrakeNormal\nwait 2\nrelease BrakeNormal\nwait 8");
		Assert.InRange(P.localPosition.x, E.localPosition.x, PanelSpriteStudio.C.gake_point);
		string s = h.Show();
		Assert.Contains("ResultCombo: 1", s);
		Assert.Contains("result_icon_facebook", s);
		Assert.Matches("Stars: [123]/10", s);
		Assert.Contains("ResultPPLabel: " + Save.C.GetPoint(), s);
		Assert.True(Save.C.GetPoint() > 0);
		h.Run("tap PrizeGet\ntap result_button_next\nwait 6");
		Assert.Contains("Kami_coment: Show your\\ncourage!", h.Show());
	}
}
