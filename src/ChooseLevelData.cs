/*
 * Sets up one level button on the level selection screen from the saved progress for its level.
 * Start collects the three star sprites from named children and then applies unlock state, stars
 * and the first-play pulse.
 */
using UnityEngine;

public class ChooseLevelData : MonoBehaviour
{
	private const string GREY_SCALE = "_g";

	private const string UNLOCKED_LEVEL_SPRITE_NAME = "cat_sim_levels_circle_glow_half_blue";

	public Transform stars;

	private UISprite[] starSprites;

	public UISprite buttonSprite;

	public UILabel houseNumber;

	public UISprite levelIcon;

	public LevelParams level;

	public TweenScale _animation;

	private bool initialized;

	private void Start()
	{
		starSprites = new UISprite[3];
		getStarsFromTransform(stars, starSprites);
		setDataFromPrefs(level, starSprites, buttonSprite);
		initialized = true;
	}

	private void setDataFromPrefs(LevelParams level, UISprite[] levelStars, UISprite buttonSprite)
	{
		LevelPrefs levelPrefs = Levels.Instance.getLevelPrefs(level);
		int starCount = levelPrefs.stars;
		// Enables the first starCount star sprites. starCount must not exceed 3, the size of the
		// array.
		for (int i = 0; i < starCount; i++)
		{
			levelStars[i].enabled = true;
		}
		if (levelPrefs.unlocked)
		{
			buttonSprite.spriteName = UNLOCKED_LEVEL_SPRITE_NAME;
			// The button's normal sprite is set as well, so the button shows the unlocked sprite
			// again when it returns to its normal state.
			buttonSprite.GetComponent<UIButton>().normalSprite = UNLOCKED_LEVEL_SPRITE_NAME;
			// The pulse runs only on an unlocked level that has never been played and has no
			// stars.
			if (!levelPrefs.played && starCount == 0)
			{
				_animation.enabled = true;
			}
		}
		else
		{
			// Locked levels get a dark grey effect color on the house number.
			houseNumber.effectColor = new Color(0.203f, 0.203f, 0.203f);
			// Locked icons use the greyscale sprite variant named by the GREY_SCALE suffix.
			levelIcon.spriteName += GREY_SCALE;
			_animation.enabled = false;
		}
	}

	private void getStarsFromTransform(Transform Stars, UISprite[] starSprites)
	{
		// Children are matched by the exact names Star1 to Star3. A missing child leaves its slot
		// null.
		foreach (Transform item in Stars)
		{
			if (item.name == "Star1")
			{
				starSprites[0] = item.GetComponent<UISprite>();
			}
			if (item.name == "Star2")
			{
				starSprites[1] = item.GetComponent<UISprite>();
			}
			if (item.name == "Star3")
			{
				starSprites[2] = item.GetComponent<UISprite>();
			}
		}
	}
}
