/// <summary>
/// Posts to Facebook and tells the receiver how it went; a post that went through counts as
/// a successful share.
/// </summary>
public class SocialControllerPro
{
	public static readonly SocialControllerPro Instance = new SocialControllerPro();

	private SocialControllerInterface receiver;

	public void setReceiver(SocialControllerInterface receiver)
	{
		this.receiver = receiver;
	}

	/// <summary>
	/// fullScreen picks the screenshot's framing.
	/// </summary>
	public void postFBScreenShot(string page, string title, string description, string link, bool fullScreen)
	{
		FB.PostScreenShot(page, title, description, link, answer =>
		{
			switch (answer)
			{
				case FBResult.Success:
					PrefsKeysMain.addSuccessFBShares(1);
					receiver.postSuccess();
					break;
				case FBResult.Canceled:
					receiver.postCanceled();
					break;
				case FBResult.Failed:
					receiver.postFailed();
					break;
				default:
					receiver.authorizationFailed();
					break;
			}
		});
	}
}
