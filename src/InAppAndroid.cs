using UnityEngine;

/// <summary>
/// The game's side of the Android store plugin: starts billing, asks for purchases and hears the
/// store's answers, which come as messages to this object, and hands them to InAppController.
/// </summary>
public class InAppAndroid : MonoBehaviour
{
	public static bool isInited;

	private static InAppAndroid listener;

	public static void init()
	{
		if (listener == null)
		{
			listener = new GameObject("InAppAndroid").AddComponent<InAppAndroid>();
		}
		AndroidStore.init(listener.name);
	}

	public static void purchase(string productId)
	{
		AndroidStore.purchase(productId);
	}

	/// <summary>
	/// Asks the store to hand over and use up purchases not yet granted.
	/// </summary>
	public static void consumeInventory()
	{
		AndroidStore.consumeInventory();
	}

	private void billingSupported(string message)
	{
		isInited = true;
	}

	private void purchaseSucceeded(string productId)
	{
		InAppController.InApp_Bought(productId);
	}

	private void purchaseFailed(string productId)
	{
		InAppController.InAppAndroid_Failed();
	}
}
