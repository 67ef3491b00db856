/*
 * Builds the level-picker scene and reports what it shows. Build sets up a background, one button
 * per catalogue level split into a day set and a night set, a day/night switch, shop and back
 * buttons and an unlock popup. Everything goes under an inactive root, and wire fills the gaps
 * before activation. Screen lists the shown level buttons with their lit stars, the current mode
 * and background tint, and the unlock popup when it is open.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The level picker: the background picture and the dimming panel behind popups, one button per
/// catalogue level (the day set: houses below 1000 and the street; the night set: houses from 1000),
/// the day/night switch with its tip and pulse, the shop and back buttons, the unlock popup, the shop
/// popup and the message box.
/// </summary>
public class ChooseLevelScene : ExampleScene
{
	/// <summary>
	/// The scene's Script, the object "set" lines change.
	/// </summary>
	public ChooseLevelController controller;

	public override string Name { get { return SceneManager.chooseLevel; } }

	public override MonoBehaviour Script { get { return controller; } }

	public override IEnumerable<MonoBehaviour> Buttons
	{
		// Stage.Press searches these in order; the controller gets the first chance at each
		// handler.
		get { return new MonoBehaviour[] { controller, controller.inAppController.GetComponent<InAppController>(), InfoFeedback.Instance }; }
	}

	public override void Build()
	{
		GameObject scene = root(Name);
		controller = add<ChooseLevelController>(scene.transform, "ChooseLevelController");
		Transform picker = controller.transform;
		controller.backgroundTexture = add<UITexture>(picker, "Background");
		// Screen compares the background colour with this value to report "night tint".
		controller.nightColorTint = new Color(0.25f, 0.3f, 0.6f);
		controller.backgroundAnimation = add<PanelAnimationInfo>(picker, "backgroundAnimation");
		Transform day = child(picker, "DayLevels").transform;
		Transform night = child(picker, "NightLevels").transform;
		List<LevelData> levels = Levels.Instance.levels;
		// The index restarts for each set, so buttons space out 150 apart per set: the third day
		// level sits at x 300, whatever its catalogue position.
		controller.DayLevelsAnimation = levels.Where(l => l.levelParams.number < 1000).Select((l, i) => levelButton(day, l, i)).ToArray();
		controller.NightLevelsAnimation = levels.Where(l => l.levelParams.number >= 1000).Select((l, i) => levelButton(night, l, i)).ToArray();

		controller.gameModeAnimation = add<PanelAnimationInfo>(picker, "gameModeAnimation");
		Transform switchButton = child(controller.gameModeAnimation.transform, "SwitchModeButton").transform;
		switchButton.gameObject.AddComponent<BoxCollider>();
		controller.dayModeIcon = add<UISprite>(switchButton, "dayModeIcon");
		controller.dayModeIcon.spriteName = "mode_day";
		controller.nightModeIcon = add<UISprite>(switchButton, "nightModeIcon");
		controller.nightModeIcon.spriteName = "mode_night";
		// Day mode starts visible; Screen builds the mode word from whichever icons are enabled.
		controller.nightModeIcon.enabled = false;
		controller.switchModeButtonPulse = switchButton.gameObject.AddComponent<TweenScale>();
		// The pulse and the tip are left for the controller to turn on.
		controller.switchModeButtonPulse.enabled = false;
		controller.switchModeTip = add<PanelAnimationInfo>(controller.gameModeAnimation.transform, "switchModeTip");

		controller.shopButtonAnimation = button(picker, "shopButtonAnimation");
		controller.backButtonAnimation = button(picker, "backButtonAnimation");
		controller.unlockLevelPopup = add<UnlockLevelPopup>(picker, "UnlockLevelPopup");
		// Set before wire, so wire keeps it.
		controller.unlockLevelPopup.popup = controller.unlockLevelPopup.gameObject.AddComponent<PanelAnimationInfo>();
		wire(controller.unlockLevelPopup);
		controller.inAppController = shop(picker);
		// Runs after the explicit fields, so only the controller's still-null references get new
		// children.
		wire(controller);
		feedback(scene.transform);
		activate(scene);
	}

	/// <summary>
	/// A level's button: its panel, the button sprite, the number label, the icon, three
	/// unlit stars and the pulse, off until the button's script starts it.
	/// </summary>
	private static PanelAnimationInfo levelButton(Transform parent, LevelData level, int index)
	{
		// The object is named by the level's ToString and placed by its index within its set.
		GameObject go = child(parent, level.levelParams.ToString(), new Vector3(index * 150f, 0f, 0f));
		PanelAnimationInfo panel = go.AddComponent<PanelAnimationInfo>();
		ChooseLevelData data = go.AddComponent<ChooseLevelData>();
		data.level = level.levelParams;
		data.buttonSprite = add<UISprite>(go.transform, "Button");
		data.buttonSprite.spriteName = "level_circle_grey";
		// The UIButton and its collider sit on the sprite's object, not on the level panel.
		data.buttonSprite.gameObject.AddComponent<UIButton>().normalSprite = "level_circle_grey";
		data.buttonSprite.gameObject.AddComponent<BoxCollider>();
		data.houseNumber = add<UILabel>(go.transform, "houseNumber");
		data.houseNumber.text = level.displayName;
		data.levelIcon = add<UISprite>(go.transform, "Icon");
		// The sprite name is built from the lowercased type and the number, e.g. House 2 gives
		// icon_house2.
		data.levelIcon.spriteName = "icon_" + level.levelParams.type.ToString().ToLower() + level.levelParams.number;
		data.stars = child(go.transform, "Stars").transform;
		// Three stars start unlit; Screen counts the enabled ones.
		for (int i = 1; i <= 3; i++)
		{
			add<UISprite>(data.stars, "Star" + i).enabled = false;
		}
		data._animation = go.AddComponent<TweenScale>();
		data._animation.enabled = false;
		return panel;
	}

	/// <summary>
	/// A shown button panel with a collider for enableCollider to switch.
	/// </summary>
	private static PanelAnimationInfo button(Transform parent, string name)
	{
		PanelAnimationInfo panel = add<PanelAnimationInfo>(parent, name);
		child(panel.transform, "Button").AddComponent<BoxCollider>();
		// Starts shown; the collider on its Button child is what Screen checks to tell whether the
		// buttons are on.
		panel.shown = true;
		return panel;
	}

	public override IEnumerable<string> Screen()
	{
		// Only shown panels are listed; each one's ChooseLevelData is on the same object.
		foreach (ChooseLevelData data in controller.DayLevelsAnimation.Concat(controller.NightLevelsAnimation).Where(p => p.shown).Select(p => p.GetComponent<ChooseLevelData>()))
		{
			int stars = data.stars.GetComponentsInChildren<UISprite>().Count(s => s.enabled);
			yield return "level " + data.level + ": stars " + stars + ", icon " + data.levelIcon.spriteName + (data._animation.enabled ? ", pulsing" : "");
		}
		Color tint = controller.backgroundTexture.color;
		// The background reads plain for white, "night tint" for the stored tint, and the raw
		// colour otherwise.
		yield return "mode " + (controller.dayModeIcon.enabled ? "day" : "") + (controller.nightModeIcon.enabled ? "night" : "")
			+ " | background " + (tint == Color.white ? "plain" : tint == controller.nightColorTint ? "night tint" : tint.ToString())
			+ (controller.switchModeButtonPulse.enabled ? " | switch-mode button pulsing" : "")
			+ (controller.shopButtonAnimation.GetComponentInChildren<Collider>().enabled ? "" : " | shop and back buttons off");
		UnlockLevelPopup popup = controller.unlockLevelPopup;
		// The required level and star count are reported only while the popup is shown.
		if (popup.popup.shown)
		{
			yield return "unlock popup: play " + popup.requiredLevelLabel.text + " for " + popup.starsLabel.text + " stars";
		}
	}
}
