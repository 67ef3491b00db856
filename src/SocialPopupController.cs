using UnityEngine;

/// <summary>
/// The popup that tells how a social post went, with a close and a try-again button.
/// </summary>
public class SocialPopupController : MonoBehaviour
{
	public PanelAnimationInfo popup;

	public UILabel text;

	public GameObject closeButton;

	public GameObject tryAgainButton;

	public void showPopup(string message, bool showCloseButton, bool showTryAgainButton)
	{
		text.text = message;
		NGUITools.SetActive(closeButton, showCloseButton);
		NGUITools.SetActive(tryAgainButton, showTryAgainButton);
		popup.Animate(true);
	}

	public void hidePopup()
	{
		popup.Animate(false);
	}
}
