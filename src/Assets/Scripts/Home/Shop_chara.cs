/*
 * Shop character sprite: it idles on a wait animation and plays one of three one-shot purchase
 * animations. Each purchase also sets and shows the FIRST_SHOP prize. When any animation finishes,
 * the handler set in Awake calls BillingScreen's OnEnable. Start begins the idle animation.
 */
using UnityEngine;

public class Shop_chara : MonoBehaviour {

	public static Shop_chara C;


	SsSprite sp;

	void Awake ()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		sp = GetComponent<SsSprite>();
		sp.AnimationFinished = wait;

	}

	void Start ()
	{
		OnWait();
	}

	void wait(SsSprite sss)
	{
		// This does not bring back the idle animation; OnWait must be called for that.
		BillingScreen.C.OnEnable();
	}

    public void OnWait()
    {
		sp.Animation = SsAssetDatabase.C.GetAnime ("shop_chara_wait_anime_1_ssa");
		// Count 0 is used for the idle animation, while the purchase animations use 1.
		sp.PlayCount = 0;
    }

	public void OnCrazyBrake()
	{
		sp.Animation = SsAssetDatabase.C.GetAnime ("shop_chara_buy_anime_1_ssa");
		sp.PlayCount = 1;
		Prize.C.SetPrizeCounter(PrizeFlg.FIRST_SHOP,1);
		Prize.C.Show(PrizeFlg.FIRST_SHOP);
	}
	public void OnLifeUp()
	{
		sp.Animation = SsAssetDatabase.C.GetAnime ("shop_chara_buy2_anime_1_ssa");
		sp.PlayCount = 1;
		Prize.C.SetPrizeCounter(PrizeFlg.FIRST_SHOP,1);
		Prize.C.Show(PrizeFlg.FIRST_SHOP);
	}
	public void OnColon()
	{
		sp.Animation = SsAssetDatabase.C.GetAnime ("shop_chara_buy3_anime_1_ssa");
		sp.PlayCount = 1;
		Prize.C.SetPrizeCounter(PrizeFlg.FIRST_SHOP,1);
		Prize.C.Show(PrizeFlg.FIRST_SHOP);
	}
}
