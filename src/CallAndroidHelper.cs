using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's line to the Android activity: sends it codes ("90", "91" and "100" for the ads between
/// screens, "200" for a rewarded ad) and runs a code's callback when the activity answers with a
/// message to this object. Also holds the products a rewarded ad can grant, and the local names of
/// the display names.
/// </summary>
public class CallAndroidHelper : MonoSingleton<CallAndroidHelper>
{
	public class Product
	{
		public string ID;

		public Action action;
	}

	/// <summary>
	/// Display name to the text shown for it.
	/// </summary>
	public Dictionary<string, string> languageMap = new Dictionary<string, string>
	{
		{ "Buddy", "巴迪" },
		{ "Rex", "雷克斯" },
		{ "Max", "麦克斯" },
		{ "Shadow", "影子" },
		{ "Cap", "棒球帽" },
		{ "Crown", "皇冠" },
		{ "Party hat", "派对帽" },
		{ "Red collar", "红项圈" },
		{ "Gold chain", "金链子" },
		{ "Sunglasses", "太阳镜" },
		{ "Monocle", "单片眼镜" },
		{ "Sneakers", "运动鞋" },
		{ "Boots", "靴子" },
	};

	private readonly Dictionary<string, Product> products = new Dictionary<string, Product>();

	private readonly Dictionary<string, Action<string>> callbacks = new Dictionary<string, Action<string>>();

	public void CallAndroid(string code)
	{
		AndroidActivity.CallAndroid(code, gameObject.name, "androidAnswered");
	}

	/// <summary>
	/// Sends the code; the callback runs with the activity's answer, if one comes.
	/// </summary>
	public void CallAndroid(string code, Action<string> callback)
	{
		callbacks[code] = callback;
		CallAndroid(code);
	}

	private void androidAnswered(string code)
	{
		Action<string> callback;
		if (callbacks.TryGetValue(code, out callback))
		{
			callbacks.Remove(code);
			callback(code);
		}
	}

	public void AddProuct(Product product)
	{
		products[product.ID] = product;
	}

	/// <summary>
	/// Grants the product: runs its action.
	/// </summary>
	public void GetProDuct(string id)
	{
		Product product;
		if (products.TryGetValue(id, out product))
		{
			product.action();
		}
		else
		{
			Debug.LogError("CallAndroidHelper, GetProDuct(), no product " + id);
		}
	}
}
