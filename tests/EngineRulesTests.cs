using Xunit;

// Rules of the stand-in engine that the game rests on and no other test reaches
public class EngineRulesTests
{
	// OnEnable comes on every activation, not only the first: the book's enemy page counts the enemies met as it is shown
	[Fact]
	public void TheBookCountsTheEnemiesMetEachTimeItsPageIsShown()
	{
		var h = Game.Home();
		// The MyPoo screen's AllClear button marks all 34 enemies met.
		h.Run("tap MyPooButton\nwait 3\ngui AllClear\\n★\nsend MyPooScreen OnBack\nwait 3\ntap CompBook\nwait 3");
		Assert.Contains("CharaCount: 34/34", h.Show());
		// Switching tabs shows the page again; the count stays 34, not added on.
		h.Run("tap ButtonPrize\nwait 1\ntap ButtonChara\nwait 1");
		Assert.Contains("CharaCount: 34/34", h.Show());
	}

	// Invoke runs on an inactive object too: the closed home dialog brings the MyPoo button back
	[Fact]
	public void TheClosedLifeUpAdviceGivesTheMyPooButtonBack()
	{
		var h = Game.Home();
		// No lives: the home screen offers the life-up advice and hides the MyPoo button.
		LifeSave.C.SetLife(-10);
		h.Run("tap OptionButton\nwait 3\ntap ButtonHome\nwait 3");
		Assert.DoesNotContain("MyPooButton", h.Show());
		h.Run("send Dialog OnNo\nwait 1\nsend Dialog OnBack\nwait 1");
		Assert.Contains("MyPooButton", h.Show());
	}
}
