/// <summary>
/// The links the game shares.
/// </summary>
public static class GlobalURLs
{
	public const string FACEBOOK_PAGE = "https://example.com/doggame/facebook";

	public const string PROMO_SCREEN_LINK = "https://example.com/doggame/promo.png";

	public const string GAME_LINK_ANDROID = "https://example.com/doggame/android";

	/// <summary>
	/// The game's store link for the platform it runs on, Android.
	/// </summary>
	public static string getGameLinkWithPlatform()
	{
		return GAME_LINK_ANDROID;
	}
}
