// Stand-in for the Prime31 plug-ins: MonoBehaviourGUI (their demo-screen base) and Google In-App Billing
// (GoogleIAB, GoogleIABManager, GooglePurchase). No store here: every purchase answers unpaid, by the failure event.
using System;
using UnityEngine;

namespace Prime31
{
	public class MonoBehaviourGUI : MonoBehaviour { }
}

public class GooglePurchase
{
	public string productId;
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent; // (message, response code)
	internal static void Succeeded(GooglePurchase p) => purchaseSucceededEvent?.Invoke(p);
	internal static void Failed(string message, int response) => purchaseFailedEvent?.Invoke(message, response);
}

public static class GoogleIAB
{
	const int UserCanceled = 1;
	static Action answer; // the store's one answer to the purchase open

	public static void unbindService() { } // no store connection here to close

	// the store's screen is open a moment, then it answers: not paid
	public static void purchaseProduct(string sku, string developerPayload = "")
	{
		float open = 1f;
		Engine.Tweens -= answer;
		answer = () => { if ((open -= Time.unscaledDeltaTime) > 0) return; Engine.Tweens -= answer; GoogleIABManager.Failed("purchase of " + sku + " not paid", UserCanceled); };
		Engine.Tweens += answer;
	}

	// TEST ONLY: a test's own call stands for a paid purchase; the game never calls it
	public static void RaisePurchaseSucceeded(string productId)
	{
		Engine.Tweens -= answer;
		GoogleIABManager.Succeeded(new GooglePurchase { productId = productId });
	}
}
