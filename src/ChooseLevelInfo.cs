/*
 * Fills a level info panel with a star count, a localized score line and the level it describes.
 */
using UnityEngine;

public class ChooseLevelInfo : MonoBehaviour
{
	public UISprite[] stars;

	public UILabel record;

	public LevelParams level;

	private void Start()
	{
	}

	public void setLevelData(int stars, int record, LevelParams level)
	{
		for (int i = 0; i < this.stars.Length; i++)
		{
			// The first stars sprites are shown and the rest hidden; a count above the array
			// length shows them all.
			if (i < stars)
			{
				this.stars[i].enabled = true;
			}
			else
			{
				this.stars[i].enabled = false;
			}
		}
		this.record.text = Localization.Get("your score") + ": " + record;
		this.level = level;
	}
}
