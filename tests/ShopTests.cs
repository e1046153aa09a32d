/*
 * Tests of the shop scene, run through a scripted Host. Each test opens the shop from home with
 * Shop(), then drives it with sent messages, taps and waits, and reads the scene dump from Show()
 * and the command log from Output. A purchase stays pending until GoogleIAB.RaisePurchaseSucceeded
 * is called, and fails after a wait if it never is. Colon, lives and prizes live in Save.C,
 * LifeSave.C and Prize.C, which tests read and adjust directly between steps.
 */
using PooPride.Host;
using Xunit;

// The shop: purchases through the billing stand-in (unpaid unless the test raises success), the crazy-brake refill, back.
public class ShopTests
{
	/// <summary>
	/// Waits three seconds after the shop request so the scene has loaded before any test inspects
	/// it.
	/// </summary>
	static Host Shop()
	{
		var h = Game.Home();
		h.Run("send Colon OnShop\nwait 3");
		return h;
	}

	[Fact]
	public void APurchaseTheServiceRefusesGivesNothing()
	{
		var h = Shop();
		string shop = h.Show();
		Assert.StartsWith("scene Shop", shop);
		Assert.Contains("UseMoney: 0", shop);
		Assert.Contains("ColonLabel: 0", shop);
		Assert.Contains("Shop_chara <shop_chara_wait_anime_1_ssa>", shop);
		// While a purchase is pending the dialog shows processing and buttons refuse taps, which
		// Output records.
		h.Run("send BillingScreen OnColon10");
		Assert.Contains("Label1: Purchase\\nprocessing...", h.Show());
		h.Run("tap Button_colon5");
		Assert.Contains("Button_colon5 does not take taps now", h.Output);
		// A second with no success raised turns the pending purchase into a failure, and nothing
		// is credited.
		h.Run("wait 1");
		shop = h.Show();
		Assert.Contains("Label1: Purchase failed.", shop);
		Assert.Contains("UseMoney: 0", shop);
		Assert.Contains("ColonLabel: 0", shop);
		Assert.Equal(0, Save.C.GetColon());
		Assert.False(Prize.C.GetPrize(PrizeFlg.FIRST_SHOP));
		h.Run("send Dialog OnBack\nsend BillingScreen OnLifeUp\nwait 1");
		// The life-up purchase fails the same way, so lives stay at 10.
		Assert.Equal(10, LifeSave.C.GetLife());
		Assert.Contains("Label1: Purchase failed.", h.Show());
		h.Run("send Save SetColon 100"); // send reaches the scene's buttons, not the objects kept across scenes
		Assert.Equal(("Save is kept across scenes: send reaches only the loaded scenes' objects", 0), (h.Output[^1], Save.C.GetColon()));
	}

	[Fact]
	public void APaidPurchaseBringsTheGoods()
	{
		var h = Shop();
		h.Run("send BillingScreen OnColon25");
		// Raising success for the product id completes the pending colon purchase.
		GoogleIAB.RaisePurchaseSucceeded("colon25");
		string shop = h.Show();
		Assert.Contains("ColonLabel: 25", shop);
		Assert.Contains("UseMoney: 400", shop);
		Assert.Contains("Label1: purchased!", shop);
		Assert.Contains("dec1: 25", shop);
		Assert.Contains("PrizeName: First Purchase", shop);
		Assert.True(Prize.C.GetPrize(PrizeFlg.FIRST_SHOP));
		Assert.Contains("Shop_chara <shop_chara_buy3_anime_1_ssa>", shop);

		h.Run("tap PrizeGet\nsend Dialog OnBack\nwait 3\nsend BillingScreen OnLifeUp");
		GoogleIAB.RaisePurchaseSucceeded("lifeup");
		shop = h.Show();
		// UseMoney accumulates: 400 from the colon purchase plus 500 for the life-up gives 900.
		Assert.Contains("UseMoney: 900", shop);
		Assert.Contains("Icon1 [shop_icon_lifeup]", shop);
		Assert.Equal(30, LifeSave.C.GetLife());
		Assert.True(LifeSave.C.GetLifeMaxCheck());
		Assert.Contains("Shop_chara <shop_chara_buy2_anime_1_ssa>", shop);
		h.Run("wait 2");
		Assert.DoesNotContain("SetPurchaseCancellation", h.Output);
	}

	[Fact]
	public void TheCrazyBrakeRefillsFor5Colon()
	{
		var h = Shop();
		h.Run("send BillingScreen OnCrazyBrake");
		Assert.Contains("Label1: Full 'n'\\nCrazy Brake!", h.Show());

		h.Run("send Dialog OnBack");
		// Set calls add: crazy goes 5 to 0 and colon 0 to 4, one short of the refill's 5.
		Save.C.SetCrazy(-5);
		Save.C.SetColon(4);
		h.Run("send BillingScreen OnCrazyBrake");
		Assert.Contains("Label1: Not enough\\ncologne or coin.", h.Show());
		Assert.Equal(0, Save.C.GetCrazy());

		h.Run("send Dialog OnYes\nwait 3"); // its Yes opens the shop again
		// Adding 3 makes 7 colon; the refill spends 5, leaving 2.
		Save.C.SetColon(3);
		h.Run("send BillingScreen OnCrazyBrake");
		Assert.Equal(Save.CRAZYMAX, Save.C.GetCrazy());
		Assert.Contains("ColonLabel: 2", h.Show());
		Assert.Equal(4 + 3, Save.C.GetColonAmount()); // the colon received, not what is left
		Assert.Contains("Shop_chara <shop_chara_buy_anime_1_ssa>", h.Show());
		h.Run("tap Button_crazybrake\nwait 3\ntap PrizeGet\ntap Button_crazybrake");
		// Only one of the two taps is refused.
		Assert.Single(h.Output, s => s == "Button_crazybrake does not take taps now");
		h.Run("send BillingScreen OnBack\nwait 3"); // back past the shop that opened the shop again
		Assert.StartsWith("scene StageSelect", h.Show());
	}

	[Fact]
	public void BackReturnsWhereTheShopWasOpened()
	{
		var h = Shop();
		h.Run("send BillingScreen OnBack\nwait 3");
		Assert.StartsWith("scene StageSelect", h.Show());

		h.Run("tap MyPooButton\nwait 3\nsend Colon OnShop\nwait 3\nsend BillingScreen OnBack\nwait 3");
		Assert.StartsWith("scene MyPoo", h.Show());

		// a player with no lives: the life button's dialog offers colon, then the shop
		LifeSave.C.SetLife(-10);
		h.Run("send MyPooScreen OnBack\nwait 3\ntap LifeButton\nsend Dialog OnYes");
		Assert.Contains("Label1: Not enough\\n\\n\\nWould you like\\nto purchase?", h.Show());
		h.Run("send Dialog OnYes\nwait 3");
		Assert.StartsWith("scene Shop", h.Show());
		h.Run("send BillingScreen OnBack\nwait 3");
		Assert.StartsWith("scene StageSelect", h.Show());
	}
}
