using UnityEngine;

/// <summary>
/// Shows a reward given to the player, in gold or in gems.
/// </summary>
public class RewardPopup : MonoBehaviour
{
	public PanelAnimationInfo popup;

	public UILabel rewardLabel;

	public UISprite goldSprite;

	public UISprite gemsSprite;

	public void showReward(bool rewardInGold, int rewardValue)
	{
		rewardLabel.text = rewardValue.ToString();
		goldSprite.enabled = rewardInGold;
		gemsSprite.enabled = !rewardInGold;
		popup.Animate(true);
	}
}
