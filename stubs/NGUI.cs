// Stand-in for NGUI, the outside GUI library: widgets keep their text, sprite, fill and colour; a
// tween is only switched on or off; Localization is a key-to-text table.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";

	public Color effectColor = Color.black;
}

public class UISprite : UIWidget
{
	public string spriteName = "";

	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
}

public class UIButton : MonoBehaviour
{
	public string normalSprite = "";
}

public class TweenScale : MonoBehaviour
{
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

public static class Localization
{
	/// <summary>Key to local text.</summary>
	public static readonly Dictionary<string, string> texts = new Dictionary<string, string>();

	/// <summary>The text for a key; a key with no entry comes back as itself.</summary>
	public static string Get(string key)
	{
		string text;
		return key != null && texts.TryGetValue(key, out text) ? text : key;
	}
}
