// Stand-in for NGUI, the outside GUI library: widgets keep their text, sprite, fill and colour; a
// tween is only switched on or off; Localization has no text table: Get gives back the key.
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
	/// <summary>
	/// There is no text table: a key comes back as itself.
	/// </summary>
	public static string Get(string key)
	{
		return key;
	}
}
