/*
 * Builds the dressing-room scene and reports what it shows. makeModels first hangs blank prefabs
 * and materials on the character and item catalogue entries. Build then creates the room, item
 * lists, camera, stats and GUI under a root that stays inactive until the end. Explicit
 * assignments come first, and wire then gives every reference still null an object of its own.
 * Screen reads the live objects back: the character on the stand, the price, worn items, sounds,
 * stats bars and camera zoom.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The dressing room: the character stand with one initializer per catalogue character, the lists of
/// hats, collars, glasses and shoes with one initializer per item, the zoom camera, the stats bars,
/// the GUI with its panels, the shop popup and the message box. The catalogue's models are blank
/// placeholders made here, as the project's assets would be.
/// </summary>
public class CatCustomizationScene : ExampleScene
{
	/// <summary>
	/// The scene's Script, so "set" lines change this object's public fields.
	/// </summary>
	public CharacterCustomization customization;

	public CharacterCustomizationGUI gui;

	public override string Name { get { return SceneManager.catCustomization; } }

	public override MonoBehaviour Script { get { return customization; } }

	public override IEnumerable<MonoBehaviour> Buttons
	{
		// Stage.Press tries these in order and the first one with a matching handler wins, so a
		// handler on gui hides a same-named one on customization.
		get { return new MonoBehaviour[] { gui, customization, gui.elements.inAppsGUI.GetComponent<InAppController>(), InfoFeedback.Instance }; }
	}

	public override void Build()
	{
		// Runs before the scene exists, so every catalogue entry has its prefab before any scene
		// script can read it once activate runs.
		makeModels();
		GameObject scene = root(Name);
		customization = add<CharacterCustomization>(scene.transform, "CharacterCustomization");
		Transform room = customization.transform;
		customization.CharacterPosition = child(room, "CharacterPosition").transform;
		customization.LockedCharacter = child(room, "LockedCharacter").transform;
		customization.CharacterList = child(room, "CharacterList").transform;
		for (int i = 0; i < MainCharacters.Instance.characters.Count; i++)
		{
			// The initializers sit at local origin, the same default spot as CharacterPosition;
			// characterNumber is the catalogue index, so Character0 is entry 0.
			add<CharacterCustomizationInitializer>(customization.CharacterList, "Character" + i).characterNumber = i;
		}
		customization.HatList = stuffList(room, "HatList", PrefsKeys.StuffType.Hat, StuffSingleton.Instance.hats.Count);
		customization.CollarList = stuffList(room, "CollarList", PrefsKeys.StuffType.Collar, StuffSingleton.Instance.collars.Count);
		customization.GlassesList = stuffList(room, "GlassesList", PrefsKeys.StuffType.Glasses, StuffSingleton.Instance.glasses.Count);
		customization.ShoesList = stuffList(room, "ShoesList", PrefsKeys.StuffType.Shoes, StuffSingleton.Instance.shoes.Count);

		// The camera sits 1 up and 5 back; Screen calls it zoomed in only while its Animation is
		// enabled and playing.
		GameObject camera = child(scene.transform, "ZoomCamera", new Vector3(0f, 1f, -5f));
		camera.AddComponent<Camera>();
		camera.AddComponent<Animation>().AddClip(clip("zoomIn", 0.5f), "zoomIn");
		customization.characterZoom = camera.AddComponent<CharacterCustomizationZoom>();
		customization.characterStats = add<CharacterStatsController>(scene.transform, "CharacterStats");
		// Fills the stats controller's null references, such as the bars Screen reads, with
		// children named after the fields.
		wire(customization.characterStats);

		gui = add<CharacterCustomizationGUI>(scene.transform, "GUI");
		gui.characterCustomization = customization;
		customization.customizationGUI = gui;
		gui.buyConfirmationText = child(gui.transform, "BuyConfirmationText").transform;
		child(gui.buyConfirmationText, "DescriptionCharacter");
		child(gui.buyConfirmationText, "DescriptionItem");
		// The collider goes on PlayButton itself, and PlayLabel becomes its child.
		gui.elements.PlayLabel = add<UILabel>(child(gui.transform, "PlayButton").AddComponent<BoxCollider>().transform, "PlayLabel");
		gui.elements.forceUpgradeAddMoneyAnimation = add<Animation>(gui.transform, "ForceUpgradeAddMoney");
		gui.elements.forceUpgradeAddMoneyAnimation.AddClip(clip("addMoney", 1f), "addMoney");
		gui.elements.inAppsGUI = shop(gui.transform);
		gui.socialPopup = add<SocialPopupController>(gui.transform, "SocialPopup");
		// Set before wire, so wire leaves this popup as it is.
		gui.socialPopup.popup = gui.socialPopup.gameObject.AddComponent<PanelAnimationInfo>();
		wire(gui.socialPopup);
		gui.rewardPopup = add<RewardPopup>(gui.transform, "RewardPopup");
		gui.rewardPopup.popup = gui.rewardPopup.gameObject.AddComponent<PanelAnimationInfo>();
		wire(gui.rewardPopup);
		// Runs after the explicit assignments, so those stay; it also descends into elements and
		// creates the five panels read next.
		wire(gui);
		CharacterCustomizationGUI.GUIElements ui = gui.elements;
		foreach (PanelAnimationInfo panel in new[] { ui.radioButtonsAnimation, ui.shopAnimation, ui.takeEverythingOffAnimation, ui.arrowsNNameAnimation, ui.characterStatsPanelAnimation })
		{
			// These start shown, and Stage only lists labels with no hidden panel above them.
			panel.shown = true;
		}
		feedback(scene.transform);
		// Done last, so every reference is set before any Awake runs.
		activate(scene);
	}

	private static Transform stuffList(Transform parent, string name, PrefsKeys.StuffType type, int count)
	{
		// The children are named after the type and index, e.g. Hat0 and Hat1; a count of zero
		// leaves the list empty.
		Transform list = child(parent, name).transform;
		for (int i = 0; i < count; i++)
		{
			StuffCustomizationInitializer item = add<StuffCustomizationInitializer>(list, type.ToString() + i);
			item.stuffType = type;
			item.stuffNumber = i;
		}
		return list;
	}

	/// <summary>
	/// Blank placeholder models for the catalogue, set on its entries as the assets are.
	/// </summary>
	private static void makeModels()
	{
		// The flag stays raised only while the placeholder prefabs are made.
		Engine.buildingPrefabs = true;
		List<CharacterData> characters = MainCharacters.Instance.characters;
		for (int i = 0; i < characters.Count; i++)
		{
			GameObject dog = new GameObject("Dog" + i);
			dog.AddComponent<Rigidbody>();
			dog.AddComponent<BoxCollider>();
			dog.AddComponent<CollisionHandler>();
			Animation animation = dog.AddComponent<Animation>();
			// Clips of 1 s (idle) and 1.5 s (focus).
			animation.AddClip(clip("idle", 1f), "idle");
			animation.AddClip(clip("focus", 1.5f), "focus");
			dog.AddComponent<InteractionAnimationManager>();
			CharacterStats stats = dog.AddComponent<CharacterStats>();
			stats.characterRenderer = dog.AddComponent<Renderer>();
			// The grips are fixed offsets on the dog; worn() treats anything under a
			// CharacterStats object as worn.
			stats.hatGrip = child(dog.transform, "HatGrip", new Vector3(0f, 1.2f, 0.6f)).transform;
			stats.collarGrip = child(dog.transform, "CollarGrip", new Vector3(0f, 0.9f, 0.5f)).transform;
			stats.glassesGrip = child(dog.transform, "GlassesGrip", new Vector3(0f, 1.1f, 0.8f)).transform;
			stats.shoesFrontLeft = child(dog.transform, "FrontLeftPaw", new Vector3(-0.2f, 0f, 0.4f)).transform;
			stats.shoesFrontRight = child(dog.transform, "FrontRightPaw", new Vector3(0.2f, 0f, 0.4f)).transform;
			stats.shoesBackLeft = child(dog.transform, "BackLeftPaw", new Vector3(-0.2f, 0f, -0.4f)).transform;
			stats.shoesBackRight = child(dog.transform, "BackRightPaw", new Vector3(0.2f, 0f, -0.4f)).transform;
			characters[i].characterPrefab = dog;
			characters[i].material = new Material { name = "Dog" + i };
		}
		// Hats, collars and glasses each get a single Center 0.1 above the prefab's origin, so
		// CenterPoint has one entry.
		foreach (StuffData item in StuffSingleton.Instance.hats.Concat(StuffSingleton.Instance.collars).Concat(StuffSingleton.Instance.glasses))
		{
			item.Prefab = new GameObject(item.displayName);
			item.CenterPoint = new[] { child(item.Prefab.transform, "Center", new Vector3(0f, 0.1f, 0f)).transform };
		}
		foreach (StuffData item in StuffSingleton.Instance.shoes)
		{
			item.Prefab = new GameObject(item.displayName);
			ShoesList feet = item.Prefab.AddComponent<ShoesList>();
			feet.frontLeft = child(item.Prefab.transform, "FrontLeft").transform;
			feet.frontRight = child(item.Prefab.transform, "FrontRight").transform;
			feet.backLeft = child(item.Prefab.transform, "BackLeft").transform;
			feet.backRight = child(item.Prefab.transform, "BackRight").transform;
			// Four centres, in the order front-left, front-right, back-left, back-right, each 0.05
			// above its foot.
			item.CenterPoint = new[] { feet.frontLeft, feet.frontRight, feet.backLeft, feet.backRight }
				.Select(foot => child(foot, "Center", new Vector3(0f, 0.05f, 0f)).transform).ToArray();
		}
		Engine.buildingPrefabs = false;
	}

	/// <summary>
	/// The initializer whose character stands on the stand, or null when the locked
	/// placeholder does.
	/// </summary>
	public CharacterCustomizationInitializer shownCharacter
	{
		get
		{
			// Picks the first initializer whose local position equals CharacterPosition's; null
			// when none matches.
			return customization.CharacterList.GetComponentsInChildren<CharacterCustomizationInitializer>()
				.FirstOrDefault(c => c.transform.localPosition == customization.CharacterPosition.localPosition);
		}
	}

	/// <summary>
	/// Whether an item hangs on a character's grip.
	/// </summary>
	private static bool worn(Transform item)
	{
		// Starts at the parent, so the item's own object is not tested; the first ancestor with
		// CharacterStats decides.
		for (Transform t = item.parent; t != null; t = t.parent)
		{
			if (t.GetComponent<CharacterStats>() != null)
			{
				return true;
			}
		}
		return false;
	}

	public override IEnumerable<string> Screen()
	{
		CharacterCustomizationInitializer shown = shownCharacter;
		// Null gives "locked character"; otherwise the catalogue name and the clip its interaction
		// animation manager is playing.
		yield return "on the stand: " + (shown == null ? "locked character" : MainCharacters.Instance.characters[shown.characterNumber].displayName
			+ ", playing " + shown.getInteractionAnimationManager().animation.playingClip);
		CharacterCustomizationGUI.GUIElements ui = gui.elements;
		if (ui.buyButtonAnimation.shown)
		{
			// The currency comes from the gold sprite alone: enabled means gold, otherwise gems.
			yield return "price: " + ui.BuyLabel.text + " " + (ui.GoldSprite.enabled ? "gold" : "gems");
		}
		foreach (StuffCustomizationInitializer item in Object.FindObjectsOfType<StuffCustomizationInitializer>().Where(i => worn(i.transform)))
		{
			// Child 0 is taken as the worn item, and the path of its parent shows the grip, e.g.
			// …/Dog0/HatGrip.
			yield return "worn: " + item.transform.GetChild(0).name + " on " + path(item.transform.parent);
		}
		foreach (ShoesList shoes in customization.ShoesInitialization.Where(s => worn(s.frontLeft)))
		{
			// Only frontLeft is tested; the other three paws are stated, not checked.
			yield return "worn: " + shoes.name + " on " + path(shoes.frontLeft.parent) + " and the other paws";
		}
		SoundManager sound = Object.FindObjectOfType<SoundManager>();
		// Skipped when no SoundManager exists or nothing has played.
		if (sound != null && sound.sfx.played.Count > 0)
		{
			yield return "sounds played: " + string.Join(", ", sound.sfx.played.Select(c => c.name));
		}
		CharacterStatsController bars = customization.characterStats;
		// F2 prints fill amounts such as 0.5 as 0.50.
		yield return string.Format("stats: power {0:F2} jump {1:F2} speed {2:F2} | camera {3}", bars.PowerStats.fillAmount, bars.JumpStats.fillAmount,
			bars.SpeedStats.fillAmount, customization.characterZoom.animation.enabled && customization.characterZoom.animation.isPlaying ? "zoomed in" : "zoomed out");
	}
}
