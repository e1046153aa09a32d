using System.IO;
using PooPride.Host;
using Xunit;

// the engine is static: one game at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTest
{
	[Fact]
	public void BootsToTheTitleAndOnToTheHomeScreen()
	{
		// A fresh folder, so the game starts from an empty save; deleted at the end.
		string save = Path.Combine(Path.GetTempPath(), "poopride-" + Path.GetRandomFileName());
		var h = new Host(save, "en_US.UTF-8");
		h.Start();
		Assert.Contains("Label1: Although you can enjoy this application for free", h.Show());
		h.Run("tap Cautionscene");
		// Names are case-sensitive.
		Assert.Equal("no active object named Cautionscene", h.Output[^1]); // a typo: a short message, the game goes on
		h.Run("tap CautionScene\nwait 3");
		string title = h.Show();
		Assert.StartsWith("scene Title", title);
		Assert.Contains("StartButton", title);
		Assert.Contains("music BGM1", title);
		h.Run("tap StartButton\nwait 3");
		Assert.StartsWith("scene LoginBonus", h.Show());
		h.Run("tap ButtonOK\nwait 3");
		Assert.StartsWith("scene StageSelect", h.Show());

		// a second start the same day goes straight home
		h = new Host(save, "en_US.UTF-8");
		h.Start();
		h.Run("tap CautionScene\nwait 3\ntap StartButton\nwait 3");
		Assert.StartsWith("scene StageSelect", h.Show());
		Assert.Contains("load scene StageSelect", h.Output);
		// Run gives false once the game has quit.
		Assert.False(h.Run("quit"));
		Directory.Delete(save, true);
		// The language alone picks the caution text; Game.New uses a folder of its own.
		Assert.Contains("Label1: このアプリは無料でお楽しみいただけますが", Game.New("ja_JP.UTF-8").Show());
	}
}
