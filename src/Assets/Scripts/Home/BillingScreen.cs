/*
 * Runs the shop's Google in-app purchases: a product button locks the buttons and starts a
 * purchase, and the store's success event, subscribed while the object lives, grants colons or the
 * life-up, records the spend and shows a dialog. CrazyRefill trades 5 colons for a full CrazyBrake
 * gauge.
 */
using UnityEngine;

public class BillingScreen : MonoBehaviour {

	public static BillingScreen C;
	public BoxCollider[] Buttons;
	/// <summary>
	/// Static so it outlives the shop object; Start skips the "Shop" value of a shop reopened from
	/// a dialog, so OnBack returns to the original scene.
	/// </summary>
	static string from; //ショップを開いたシーン(ダイアログで開き直したショップではなく)

	void Awake ()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		GoogleIABManager.purchaseSucceededEvent += OnPurchaseSucceeded;
		GoogleIABManager.purchaseFailedEvent += OnPurchaseFailed;
	}

	void OnDestroy ()
	{
		GoogleIABManager.purchaseSucceededEvent -= OnPurchaseSucceeded;
		GoogleIABManager.purchaseFailedEvent -= OnPurchaseFailed;
	}

	void Start ()
	{
		CameraWipeout.C.OnOpen();
		UseMoney.C.OnRefresh();
		if(State.C.ShopBackButton != "Shop") from = State.C.ShopBackButton;
	}

	//ボタンを押せるように戻す
	public void OnEnable ()
	{
		ButtonEnable(true);
	}

	void ButtonEnable (bool input)
	{
		foreach(BoxCollider box in Buttons)
		{
			box.enabled = input;
		}
	}

	public void OnColon5 () { Purchase(State.C.COLON5); }
	public void OnColon10 () { Purchase(State.C.COLON10); }
	public void OnColon25 () { Purchase(State.C.COLON25); }
	public void OnColon50 () { Purchase(State.C.COLON50); }
	public void OnColon100 () { Purchase(State.C.COLON100); }
	public void OnLifeUp () { Purchase(State.C.LIFEUP); }

	void Purchase (string id)
	{
		// Buttons come back only on a failure or on OnEnable; after a success they stay locked.
		ButtonEnable(false);
		Dialog.C.SetPurchaseWaiting();
		GoogleIAB.purchaseProduct(id);
	}

	void OnPurchaseSucceeded (GooglePurchase purchase)
	{
		string id = purchase.productId;
		if(id == State.C.LIFEUP)
		{
			LifeSave.C.SetLifeUp8();
			Shop_chara.C.OnLifeUp();
		}
		else
		{
			Save.C.SetColon(State.C.SHOP[id]);
			Shop_chara.C.OnColon();
		}
		// The spend is looked up under the product id with State.C.PRICE appended, for colons and
		// life-up alike.
		Save.C.SetUseMoney(State.C.SHOP[id + State.C.PRICE]);
		UseMoney.C.OnRefresh();
		Dialog.C.Start();
		Dialog.C.SetPurchaseCompletion(id);
	}

	void OnPurchaseFailed (string error, int response)
	{
		Dialog.C.Start();
		Dialog.C.SetPurchaseCancellation();
		ButtonEnable(true);
	}

	//CrazyBrake回復(コロン5)
	public void OnCrazyBrake ()
	{
		if(CrazyRefill(Dialog.C.SetColonInsufficiency))
		{
			ButtonEnable(false);
			Shop_chara.C.OnCrazyBrake();
		}
	}

	//満タン・コロン不足ならダイアログ、回復したらtrue
	public static bool CrazyRefill (System.Action fewColon)
	{
		if(Save.C.GetCrazy() == Save.CRAZYMAX)
		{
			Dialog.C.SetCrazyBrakeSufficiency();
			return false;
		}
		if(Save.C.GetColon() < 5)
		{
			fewColon();
			return false;
		}
		Save.C.SetColon(-5);
		Save.C.SetCrazy(Save.CRAZYMAX);
		SE.C.SEcrazybrake.Play();
		return true;
	}

	public void OnBack ()
	{
		CameraWipeout.C.OnClose((SceneSelection)System.Enum.Parse(typeof(SceneSelection), from));
	}
}
