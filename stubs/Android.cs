// Stand-in for the Android side: the Java activity that CallAndroidHelper sends its codes to, and
// the store plugin behind InAppAndroid. Each call is recorded. The activity answers only a rewarded
// ad ("200"), and only when a test's own call has set rewardedAdWatched; the store answers every
// init with "billing supported", and every purchase as failed (unpaid) unless a test's own call has
// set purchasesPaid. Answers reach the game as the real side's do: a message to the named object.
using System.Collections.Generic;
using UnityEngine;

public static class AndroidActivity
{
	public static readonly List<string> calls = new List<string>();

	/// <summary>
	/// Only a test's own call sets it.
	/// </summary>
	public static bool rewardedAdWatched;

	public static void CallAndroid(string code, string receiverObject, string receiverMethod)
	{
		calls.Add(code);
		Debug.Log("Android " + code);
		if (code == "200" && rewardedAdWatched)
		{
			UnitySendMessage(receiverObject, receiverMethod, code);
		}
	}

	internal static void UnitySendMessage(string objectName, string methodName, string message)
	{
		GameObject receiver = GameObject.Find(objectName);
		if (receiver != null)
		{
			receiver.SendMessage(methodName, message);
		}
	}
}

public static class AndroidStore
{
	public static readonly List<string> calls = new List<string>();

	/// <summary>
	/// Only a test's own call sets it.
	/// </summary>
	public static bool purchasesPaid;

	private static string listener;

	public static void init(string listenerObject)
	{
		calls.Add("init");
		listener = listenerObject;
		AndroidActivity.UnitySendMessage(listener, "billingSupported", "");
	}

	public static void purchase(string sku)
	{
		calls.Add("purchase " + sku);
		AndroidActivity.UnitySendMessage(listener, purchasesPaid ? "purchaseSucceeded" : "purchaseFailed", sku);
	}

	public static void consumeInventory()
	{
		calls.Add("consumeInventory");
	}
}
