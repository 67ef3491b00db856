/*
 * Checks browsing in the dressing room: stepping through characters and accessory lists with
 * changeItemNext and changeItemPrevious, the name, price and currency icon shown for each entry,
 * where a browsed accessory is attached, and the shown character's animation timing. The room and
 * displayName properties read the live scene, so they are only valid after open.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DressingRoomTests : GameTest
{
	private CatCustomizationScene room { get { return (CatCustomizationScene)stage.scene; } }

	private string displayName { get { return room.gui.elements.DisplayName.text; } }

	[Fact]
	public void BrowsesCharactersAndDressesTheShownOne()
	{
		open(SceneManager.catCustomization);
		stage.Run("wait 0.2");
		Assert.Equal("巴迪", displayName);

		stage.Run("changeItemNext");
		Assert.Equal("雷克斯", displayName);
		// Rex costs 500 gold and the next character 50 gems, and the sprite beside the price
		// follows the currency.
		Assert.Equal("500", room.gui.elements.BuyLabel.text);
		Assert.True(room.gui.elements.GoldSprite.enabled);
		// Rex's speed bar fills to 0.6, checked to three decimal places.
		Assert.Equal(0.6f, room.customization.characterStats.SpeedStats.fillAmount, 3);
		stage.Run("changeItemNext");
		Assert.Equal("50", room.gui.elements.BuyLabel.text);
		Assert.True(room.gui.elements.GemSprite.enabled);
		stage.Run("changeItemNext");
		// Past the last character comes an entry with no model and the name ? ? ?. One more step
		// wraps back to character 0.
		Assert.Equal("? ? ?", displayName);
		Assert.Null(room.shownCharacter);
		stage.Run("changeItemNext");
		Assert.Equal(0, room.shownCharacter.characterNumber);

		stage.Run("radioButtonChooseHat");
		stage.Run("changeItemNext");
		Assert.Equal("棒球帽", displayName);
		Assert.Equal("100", room.gui.elements.BuyLabel.text);
		// The first hat ends up parented to the shown character's hat grip, so browsing a hat puts
		// it on.
		Transform hat = Object.FindObjectsOfType<StuffCustomizationInitializer>().Single(i => i.name == "Hat0").transform;
		Assert.Same(room.shownCharacter.getStats().hatGrip, hat.parent);

		stage.Run("radioButtonChooseCollar");
		// The zoom animation runs on the collar tab and stops on returning to characters.
		Assert.True(room.customization.characterZoom.animation.enabled);
		stage.Run("radioButtonChooseCharacter");
		Assert.False(room.customization.characterZoom.animation.enabled);
	}

	[Fact]
	public void AccessoriesPassThroughNothingWornSkipHiddenOnesAndArePutBackUnlessOwned()
	{
		open(SceneManager.catCustomization);
		stage.Run("wait 0.2");
		stage.Run("radioButtonChooseHat");
		// Two steps reach the crown, a third shows the no-hat entry, and previous goes back to the
		// crown.
		stage.Run("changeItemNext");
		stage.Run("changeItemNext");
		Assert.Equal("皇冠", displayName);
		stage.Run("changeItemNext");
		Assert.Equal("无", displayName);
		stage.Run("changeItemPrevious");
		Assert.Equal("皇冠", displayName);

		// Leaving the hat tab puts every hat back under HatList, since none was bought.
		stage.Run("radioButtonChooseCharacter");
		Assert.DoesNotContain(Object.FindObjectsOfType<StuffCustomizationInitializer>(), i => i.transform.parent != room.customization.HatList
			&& i.stuffType == PrefsKeys.StuffType.Hat);
		// From character 0, previous wraps to the ? ? ? entry at the end.
		stage.Run("changeItemPrevious");
		Assert.Equal("? ? ?", displayName);
	}

	[Fact]
	public void TheShownCharacterRoarsThenIdlesOnItsTimers()
	{
		open(SceneManager.catCustomization);
		stage.Run("wait 3");
		stage.Run("changeItemNext");
		// 3.4 s after the change nothing plays, by 3.6 s the focus clip plays, and 3.5 s later
		// idle plays.
		stage.Run("wait 3.4");
		Assert.Null(room.shownCharacter.getInteractionAnimationManager().animation.playingClip);
		stage.Run("wait 0.2");
		Assert.Equal("focus", room.shownCharacter.getInteractionAnimationManager().animation.playingClip);
		stage.Run("wait 3.5");
		Assert.Equal("idle", room.shownCharacter.getInteractionAnimationManager().animation.playingClip);
	}
}
