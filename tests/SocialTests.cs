/*
 * Tests the cat customization scene's sharing flow by driving it through stage.Run commands, then
 * checking GUI animation flags, popup state, analytics events and stored preference counters. Each
 * test opens the scene first, and FB.answer is set before facebookShare to choose the simulated
 * post result.
 */
using UnityEngine;
using Xunit;

public class SocialTests : GameTest
{
	/// <summary>
	/// The cast only succeeds once open has loaded the cat customization scene; any other scene
	/// type throws.
	/// </summary>
	private CatCustomizationScene room { get { return (CatCustomizationScene)stage.scene; } }

	private CharacterCustomizationGUI.GUIElements ui { get { return room.gui.elements; } }

	[Fact]
	public void PhotoModeSwapsTheControlsForTheShareButton()
	{
		open(SceneManager.catCustomization);
		stage.Run("wait 0.2");
		stage.Run("photoTouched");
		Assert.True(ui.shareFacebookAnimation.shown);
		Assert.False(ui.radioButtonsAnimation.shown);
		Assert.False(ui.playButtonAnimation.shown);
		// A second photoTouched reverses the first: the share button hides while the arrows and
		// name return.
		stage.Run("photoTouched");
		Assert.False(ui.shareFacebookAnimation.shown);
		Assert.True(ui.arrowsNNameAnimation.shown);
		Assert.Equal("巴迪", ui.DisplayName.text);

		stage.Run("takePhoto");
		Assert.Equal("twitter title " + GlobalURLs.getGameLinkWithPlatform(), NativeShare.shared[0]);
	}

	[Fact]
	public void FacebookShareWithoutSignInEndsInTheAuthorizationPopup()
	{
		open(SceneManager.catCustomization);
		stage.Run("wait 0.2");
		stage.Run("photoTouched");
		stage.Run("facebookShare");
		Assert.True(room.gui.socialPopup.popup.shown);
		Assert.Equal("authorization failed", room.gui.socialPopup.text.text);
		// While the popup is open no character is shown; closing it restores character 0 and the
		// radio buttons.
		Assert.Null(room.shownCharacter);
		Assert.Equal("Design Social:FacebookShareClicked:CatCustomization", lastEvent("Design"));

		stage.Run("closeSocialPopup");
		Assert.False(room.gui.socialPopup.popup.shown);
		Assert.Equal(0, room.shownCharacter.characterNumber);
		Assert.True(ui.radioButtonsAnimation.shown);
	}

	[Fact]
	public void PostResultsChooseThePopupButtons()
	{
		open(SceneManager.catCustomization);
		FB.answer = FBResult.Canceled;
		stage.Run("facebookShare");
		// A canceled post offers only a close button, while a failed post offers only try again.
		Assert.True(room.gui.socialPopup.closeButton.activeSelf);
		Assert.False(room.gui.socialPopup.tryAgainButton.activeSelf);
		FB.answer = FBResult.Failed;
		stage.Run("facebookShare");
		Assert.False(room.gui.socialPopup.closeButton.activeSelf);
		Assert.True(room.gui.socialPopup.tryAgainButton.activeSelf);
	}

	[Fact]
	public void ASuccessfulShareIsReportedAndRewardedOnce()
	{
		open(SceneManager.catCustomization);
		FB.answer = FBResult.Success;
		stage.Run("facebookShare");
		Assert.Equal("Design Social:FacebookShareSuccess:CatCustomization", lastEvent("Design"));
		Assert.Equal(1, PrefsKeysMain.getSuccessFBShares());

		// Reloading the scene surfaces the reward for the single recorded share: GOLD_PER_SHARE is
		// credited, logged under SocialReward, and getReward then returns null so it is not paid
		// twice.
		stage.Run("Application.LoadLevel CatCustomization");
		Assert.True(room.gui.rewardPopup.popup.shown);
		Assert.Equal(SocialRewardController.GOLD_PER_SHARE.ToString(), room.gui.rewardPopup.rewardLabel.text);
		Assert.Equal(SocialRewardController.GOLD_PER_SHARE, PrefsKeysMain.getGold());
		Assert.Equal(SocialRewardController.GOLD_PER_SHARE, PrefsKeysMain.getTotalGoldCollectedDetailed(PrefsKeysMain.ResourcesSource.SocialReward));
		Assert.Null(SocialRewardController.getReward());
	}
}
