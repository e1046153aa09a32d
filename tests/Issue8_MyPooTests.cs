using System.Linq;
using PooPride.Host;
using Xunit;

// MyPoo: the tutorial, customising brake/speed/luck, evolving, refilling the crazy brakes
public class Issue8_MyPooTests
{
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
		h.Run("gui 1000Coins get\nsend MyPooScreen OnBrake");
		Assert.Contains("Label1: Do you want to\\nuse your coins\\nor\\nyour cologne?", h.Show());
		h.Run("send Dialog OnYes");
		Assert.Contains("Label1: Do you want\\nto use\\n100 Coins\\nto customize\\n\"Brake\"?", h.Show());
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
		h.Run("gui 1000Coins get\nsend MyPooScreen OnEvo\nsend Dialog OnYes");
		Assert.Contains("Label1: Do you want\\nto use\\n1000 Coins\\nto  Evolution\\nMorning Poo?", h.Show());
		h.Run("send Dialog OnYes");
		string s = h.Show();
		Assert.Contains("EvoLevel: Lv.2", s);
		Assert.Contains("PPLabel: 0", s);
		Assert.DoesNotContain("Label1:", s);
		Assert.Equal(2, Save.C.GetCurrentPlayer());
		h.Run("send MyPooScreen OnBack\nwait 3\ntap play1\nwait 3");
		Assert.Contains("load scene p2 (additive)", h.Output);
	}

	[Fact]
	public void TheEighthFormGivesEvolutionMasterAndEndsEvolving()
	{
		var h = MyPoo();
		for (int i = 0; i < 6; i++) Save.C.SetEvolutionPlus1();
		for (int i = 0; i < 7; i++) h.Run("gui 1000Coins get");
		h.Run("send MyPooScreen OnEvo\nsend Dialog OnYes");
		Assert.Contains("7000 Coins\\nto  Evolution\\nThe Pride of Poo?", h.Show());
		h.Run("send Dialog OnYes");
		string s = h.Show();
		Assert.Contains("EvoLevel: MAX", s);
		h.Run("tap PrizeGet"); // the first custom's prize first
		Assert.Contains("PrizeName: Evolution Master", h.Show());
		Assert.True(Prize.C.GetPrize(PrizeFlg.EVOLUTION_MASTER));
		int dialogs = h.Output.Count(o => o == "SetPayMentSelection");
		h.Run("tap PrizeGet\nsend MyPooScreen OnEvo");
		Assert.Equal(dialogs, h.Output.Count(o => o == "SetPayMentSelection"));
		Assert.DoesNotContain("Label1:", h.Show());
	}

	[Fact]
	public void CrazyBrakeRefillIsFullNeedsFiveColonAndFills()
	{
		var h = MyPoo();
		h.Run("send MyPooScreen OnCrazyBrake\nsend Dialog OnYes");
		Assert.Contains("Label1: Full 'n'\\nCrazy Brake!", h.Show());
		h.Run("send Dialog OnBack");
		Save.C.SetCrazy(-5);
		h.Run("send MyPooScreen OnCrazyBrake");
		Assert.Contains("Label1: No Crazy Brake. \\nDo you want to use", h.Show());
		h.Run("send Dialog OnYes");
		Assert.Contains("Would you like\\nto purchase?", h.Show());
		h.Run("send Dialog OnNo\ngui 5colon get\nsend MyPooScreen OnCrazyBrake\nsend Dialog OnYes");
		Assert.Equal(5, Save.C.GetCrazy());
		Assert.Contains("ColonLabel: 0", h.Show());
		Assert.DoesNotContain("Label1:", h.Show());
	}

	[Fact]
	public void CostsRiseWithTheLevelAndStopAtTheCaps()
	{
		var h = MyPoo();
		var m = MyPooScreen.C;
		Assert.Equal((100, 1), (m.OnLuckPointGet(), m.OnLuckColonGet()));
		Assert.Equal((1000, 5), (m.OnEvoPointGet(), m.OnEvoColonGet()));
		Save.C.SetLuckPlus1();
		Save.C.SetEvolutionPlus1();
		Assert.Equal((200, 2), (m.OnLuckPointGet(), m.OnLuckColonGet()));
		Assert.Equal((2000, 10), (m.OnEvoPointGet(), m.OnEvoColonGet()));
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
		Save.C.SetPoint(-601);
		h.Run("send MyPooScreen OnBrake");
		Assert.False(MyPooScreen.C.OnPPPayOk());
		h.Run("send Dialog OnYes");
		Assert.Contains("Label1: Not enough\\nCoin.", h.Show());
		h.Run("send Dialog OnBack\ngui 5colon get");
		Save.C.SetColon(-2);
		h.Run("send MyPooScreen OnBrake\nsend Dialog OnNo");
		Assert.Contains("Label1: Not enough\\n\\n\\nWould you like\\nto purchase?", h.Show());
		h.Run("send Dialog OnYes\nwait 3");
		Assert.StartsWith("scene Shop", h.Show());
		Assert.Equal(3, Save.C.GetBrake());
	}

	[Fact]
	public void DebugButtonsClearTheAreasAndInitialiseTheData()
	{
		var h = MyPoo();
		h.Run("gui AllClear\\n★\nwait 3\ntap StartButton\nwait 3");
		Assert.Contains("play5 [home_area5]", h.Show());
		h.Run("tap MyPooButton\nwait 3\ngui 1000Coins get\ngui Data initialize\nwait 3");
		Assert.StartsWith("scene Title", h.Show());
		Assert.Equal(0, Save.C.GetPoint());
		Assert.True(Save.C.GetVirginMyPoo());
	}
}
