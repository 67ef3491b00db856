/// <summary>
/// Shares a screenshot through the phone's own share sheet.
/// </summary>
public class ShareController
{
	public static readonly ShareController Instance = new ShareController();

	public void nativeShareScreenshot(string title, string link)
	{
		NativeShare.Share(title, link);
	}
}
