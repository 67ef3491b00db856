using UnityEngine;

/// <summary>
/// The scene's message box for purchases and connection checks: a text with the gold and gems
/// given, the gift for a first in-app, and a loading bar.
/// </summary>
public class InfoFeedback : MonoBehaviour
{
	public static InfoFeedback Instance;

	public PanelAnimationInfo feedbackPanel;

	public UILabel feedbackText;

	public UILabel goldLabel;

	public UILabel gemsLabel;

	public PanelAnimationInfo firstInappGift;

	public PanelAnimationInfo loadingBar;

	private GameObject closeReceiver;

	private string closeMethod;

	private GameObject connectionReceiver;

	private string connectionOnMethod;

	private string connectionOffMethod;

	private void Awake()
	{
		Instance = this;
	}

	public void showFeedback(string text, int gold, int gems)
	{
		hideLoadingBar();
		feedbackText.text = text;
		goldLabel.text = gold.ToString();
		gemsLabel.text = gems.ToString();
		feedbackPanel.Animate(true);
	}

	public void addFirstInappGift()
	{
		firstInappGift.Animate(true);
	}

	/// <summary>
	/// The receiver gets the method's message when the feedback is closed; an empty name
	/// sends nothing.
	/// </summary>
	public void setReceiverOnFeedbackClose(GameObject receiver, string method)
	{
		closeReceiver = receiver;
		closeMethod = method;
	}

	public void closeFeedback()
	{
		feedbackPanel.Animate(false);
		firstInappGift.Animate(false);
		if (closeReceiver != null && !string.IsNullOrEmpty(closeMethod))
		{
			closeReceiver.SendMessage(closeMethod, null, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Shows the loading bar for the given seconds at most.
	/// </summary>
	public void showLoadingBar(float time)
	{
		loadingBar.Animate(true);
		CancelInvoke("hideLoadingBar");
		Invoke("hideLoadingBar", time);
	}

	private void hideLoadingBar()
	{
		loadingBar.Animate(false);
	}

	public void checkInternetConnection()
	{
		checkInternetConnection(null, null, null, 1f);
	}

	/// <summary>
	/// Shows the loading bar for loadingTime, then tells the receiver whether the internet
	/// can be reached: the first method if so, the second if not.
	/// </summary>
	public void checkInternetConnection(GameObject receiver, string internetConnectionOnMethod, string internetConnectionOffMethod, float loadingTime)
	{
		connectionReceiver = receiver;
		connectionOnMethod = internetConnectionOnMethod;
		connectionOffMethod = internetConnectionOffMethod;
		showLoadingBar(loadingTime);
		Invoke("connectionChecked", loadingTime);
	}

	private void connectionChecked()
	{
		if (connectionReceiver != null)
		{
			bool reachable = Application.internetReachability != NetworkReachability.NotReachable;
			connectionReceiver.SendMessage(reachable ? connectionOnMethod : connectionOffMethod, null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
