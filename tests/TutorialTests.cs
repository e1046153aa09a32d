using System.Linq;
using UnityEngine;
using Xunit;

// A new player's first race is the tutorial (TutorialPlay with PlayTutorial).
public class TutorialTests
{
	const string Next = "send PlayTutorial SetNext\nwait 2"; // a tap on the scene's block button

	/// <summary>
	/// Substring(7) drops the "label: " prefix. With no bubble shown, the result is null.
	/// </summary>
	static string Label(PooPride.Host.Host h) =>
		h.Show().Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith("label: "))?.Substring(7);

	static float PlayerX => PanelSpriteStudio.C.Player.transform.localPosition.x;

	[Fact]
	public void TheWholeTutorialEndsHomeWithTheFirstPlayFlagCleared()
	{
		var h = Game.Home();
		h.Run("tap play1\nwait 9");
		Assert.Contains("load scene TutorialPlay (additive)", h.Output);
		Assert.Contains("Labeltap: Screen touch to proceed", h.Show());
		Assert.Equal("The tutorial\\nis up first!", Label(h));
		h.Run("send PlayTutorial SetNext\nwait 3");
		Assert.Equal("When you pull\\nthe lever,\\nan opponent\\nwill appear!", Label(h));
		h.Run("drag gacha_lever 100 0\nwait 8");
		Assert.Contains("load scene e1 (additive)", h.Output);
		Assert.Equal("PooPride is NOT\\na button mashing game!", Label(h));
		h.Run(Next);
		Assert.Equal("Hit the breaks right\\n before the cliff!", Label(h));
		h.Run(Next);
		Assert.Null(Label(h)); // the bubble goes for the countdown and the run
		h.Run("wait 8");

		// time stands at the brake step until the brake is tapped, then at the crazy-brake step
		Assert.Equal("Alright!!!\\nStart to tap the\\nbrake button!!!", Label(h));
		// Time is stopped, so the poo must still be here after the wait.
		float x = PlayerX;
		h.Run("wait 3");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(x, PlayerX);
		h.Run("tap BrakeNormal\nwait 4");
		Assert.StartsWith("At this rate,you won't", Label(h));
		x = PlayerX;
		h.Run("wait 3");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(x, PlayerX);

		// the run ends in the girigiri save, then the result and the explanation pages
		h.Run("tap BrakeCrazy\nwait 8");
		Assert.Equal("Well done!\\nA GiriGiri Bonus\\ngives you\\ntwo extra lives!!!", Label(h));
		// The girigiri save leaves the poo exactly on the cliff point.
		Assert.Equal(PanelSpriteStudio.C.gake_point, PlayerX);
		h.Run(Next + "\n" + Next + "\nwait 3");
		Assert.Contains("result_moji_cb [result_moji_giri]", h.Show());
		Assert.Contains("game_icon_life [result_moji_plus2]", h.Show());
		Assert.False(CameraResult.C.ButtonBlock.activeSelf); // the enemy's first stars: no book animation to lift it in the tutorial
		Assert.Equal("I've also got\\nsome things to do,\\nbut I'll explain a bit more.", Label(h));
		// Eleven explanation pages lead to the last line.
		for (int i = 0; i < 11; i++) h.Run(Next);
		Assert.Equal("So, stay tough, kid!", Label(h));
		Assert.Equal(1, Save.C.GetCombo()); // the end undoes what the tutorial left: the win's streak, the crazy brake used, lives spent
		Assert.Equal(4, Save.C.GetCrazy());
		// SetLife adds, so this spends four lives, and the max check after the end shows that the
		// end refills them.
		LifeSave.C.SetLife(-4);
		h.Run(Next + "\nwait 3");

		Assert.StartsWith("scene StageSelect", h.Show());
		Assert.False(Save.C.GetVirginPlay());
		Assert.True(LifeSave.C.GetLifeMaxCheck());
		Assert.Equal(5, Save.C.GetCrazy()); // SetCrazy(1) adds one: the one used comes back
		Assert.Equal(0, Save.C.GetCombo());
		// Clears the output so the tutorial's earlier load cannot match the next race.
		h.Output.Clear();
		h.Run("tap play1\nwait 9");
		Assert.Contains("load scene Play", h.Output);
		Assert.DoesNotContain("load scene TutorialPlay (additive)", h.Output);
	}

	[Fact]
	public void TheTutorialSpeaksJapanese()
	{
		var h = Game.Home("ja_JP.UTF-8");
		h.Run("tap play1\nwait 9");
		Assert.Contains("Labeltap: 画面タッチで次へ", h.Show());
		Assert.Equal("まずは\\nチュートリアル\\nじゃ！", Label(h));
		h.Run("send PlayTutorial SetNext\nwait 3");
		Assert.Equal("レバーを引くと\\n対戦相手が\\n出てくるぞぃ!", Label(h));
	}

	[Fact]
	public void SkipEndsTheTutorialAtOnceAndGoesHome()
	{
		var h = Game.Home();
		h.Run("tap play1\nwait 9\ngui SKIP\nwait 3");
		Assert.StartsWith("scene StageSelect", h.Show());
		Assert.False(Save.C.GetVirginPlay());
		// The tutorial stops time, so skipping it must start time again.
		Assert.Equal(1f, Time.timeScale);
	}
}
