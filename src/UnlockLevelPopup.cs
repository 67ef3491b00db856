using UnityEngine;

/// <summary>
/// Tells what opens a locked level: the level to play and the stars to win there.
/// </summary>
public class UnlockLevelPopup : MonoBehaviour
{
	public PanelAnimationInfo popup;

	public UILabel requiredLevelLabel;

	public UILabel starsLabel;

	public void showLockedDoorPopup(LevelParams level, LevelParams requiredLevel, int stars)
	{
		requiredLevelLabel.text = Levels.Instance.getLevelData(requiredLevel).displayName;
		starsLabel.text = stars.ToString();
		popup.Animate(true);
	}

	public void hideLockedDoorPopup()
	{
		popup.Animate(false);
	}
}
