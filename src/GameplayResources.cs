using UnityEngine;

/// <summary>
/// The gold and gems shown during play.
/// </summary>
public class GameplayResources : MonoBehaviour
{
	public static GameplayResources Instance;

	public UILabel goldLabel;

	public UILabel gemsLabel;

	private int gold;

	private int gems;

	private void Awake()
	{
		Instance = this;
		addResourcesWithoutPrefs(PrefsKeysMain.getGold(), PrefsKeysMain.getGems());
	}

	/// <summary>
	/// Adds to what is shown only; the caller changes the saved balance.
	/// </summary>
	public void addResourcesWithoutPrefs(int gold, int gems)
	{
		this.gold += gold;
		this.gems += gems;
		goldLabel.text = this.gold.ToString();
		gemsLabel.text = this.gems.ToString();
	}
}
