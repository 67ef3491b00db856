/*
 * Drives the character customization screen's NGUI elements and forwards its button callbacks. The
 * show and hide methods take a flag and pass it to panel animations, sprites or colliders. The
 * button handlers pass each press on to the matching method of characterCustomization, and some
 * first send a fixed code through CallAndroidHelper. Start must run before
 * CharacterRadioButtonActive, because it finds the two description objects under
 * buyConfirmationText. The gold and gem labels read their values from PrefsKeysMain.
 */
using System;
using UnityEngine;

public class CharacterCustomizationGUI : MonoBehaviour
{
	/// <summary>
	/// Serializable so the inspector can assign every scene reference in one nested group on the
	/// component.
	/// </summary>
	[Serializable]
	public class GUIElements
	{
		public UILabel PlayLabel;

		public PanelAnimationInfo playButtonAnimation;

		public UILabel DisplayName;

		public PanelAnimationInfo buyButtonAnimation;

		public PanelAnimationInfo radioButtonsAnimation;

		public PanelAnimationInfo shopAnimation;

		public PanelAnimationInfo takeEverythingOffAnimation;

		public PanelAnimationInfo arrowsNNameAnimation;

		public PanelAnimationInfo photoButtonAnimation;

		public PanelAnimationInfo shareFacebookAnimation;

		public InAppGUIController inAppsGUI;

		public PanelAnimationInfo loadingPanelAnimation;

		public PanelAnimationInfo characterStatsPanelAnimation;

		public UILabel BuyLabel;

		public UISprite GoldSprite;

		public UISprite GemSprite;

		public UISprite RightArrowSprite;

		public UISprite LeftArrowSprite;

		public TweenScale buyButtonPulse;

		public PanelAnimationInfo forceBuyTipAnimation;

		public PanelAnimationInfo forceBuyFakeRadioButtonsAnimation;

		public BoxCollider catModelButtonCollider;

		public PanelAnimationInfo chooseGameModePanelAnimation;

		public PanelAnimationInfo forceUpgradeAddMoneyPanel;

		public Animation forceUpgradeAddMoneyAnimation;

		public UILabel goldResources;

		public UILabel gemsResources;

		public UILabel addedGoldLabel;

		public PanelAnimationInfo fakeShopPanelAnimation;
	}

	public GUIElements elements;

	public SocialPopupController socialPopup;

	public CharacterCustomization characterCustomization;

	public RewardPopup rewardPopup;

	public PanelAnimationInfo WouldYouLikeToBuyPanelAnimation;

	public Transform buyConfirmationText;

	private GameObject descriptionCharacter;

	private GameObject descriptionItem;

	private const int HIDE_POSITION_Y = 10000;

	private void Start()
	{
		MonoSingleton<CallAndroidHelper>.instance.CallAndroid("90");
		// Sorts the children of buyConfirmationText: the child named "DescriptionItem" becomes
		// descriptionItem. Any other child becomes descriptionCharacter, so if there are several,
		// the last one visited is kept.
		foreach (Transform item in buyConfirmationText)
		{
			if (item.gameObject.name.Equals("DescriptionItem"))
			{
				descriptionItem = item.gameObject;
			}
			else
			{
				descriptionCharacter = item.gameObject;
			}
		}
	}

	public void showPlay(bool show)
	{
		// The collider sits on the label's parent, the button object, so a hidden play button also
		// stops taking touches.
		elements.PlayLabel.transform.parent.collider.enabled = show;
		elements.playButtonAnimation.Animate(show);
	}

	public void changePlayLabelText(string text)
	{
		elements.PlayLabel.text = text;
	}

	public void changeDisplayName(string name)
	{
		// The name is used as a key into the language map. An unmapped name is shown unchanged and
		// logged.
		if (MonoSingleton<CallAndroidHelper>.instance.languageMap.ContainsKey(name))
		{
			name = MonoSingleton<CallAndroidHelper>.instance.languageMap[name];
		}
		else
		{
			Debug.Log("==changeDisplayName:" + name);
		}
		elements.DisplayName.text = name;
	}

	public void setPrice(bool gold, int value)
	{
		// Exactly one currency icon is visible: gold=true shows the gold sprite, false shows the
		// gem sprite.
		elements.GoldSprite.enabled = gold;
		elements.GemSprite.enabled = !gold;
		elements.BuyLabel.text = value.ToString();
	}

	public void showPrice(bool show)
	{
		elements.buyButtonAnimation.Animate(show);
	}

	public void showPhotoButton(bool show)
	{
		elements.photoButtonAnimation.Animate(show);
	}

	public void showPhotoMode(bool show)
	{
		// Photo mode hides the customization panels and shows only the share button; show=false
		// reverses every step.
		elements.radioButtonsAnimation.Animate(!show);
		elements.characterStatsPanelAnimation.Animate(!show);
		elements.shopAnimation.Animate(!show);
		elements.takeEverythingOffAnimation.Animate(!show);
		elements.arrowsNNameAnimation.Animate(!show);
		elements.shareFacebookAnimation.Animate(show);
	}

	public void showInApps(bool show)
	{
		// Works like photo mode, except that the share button is hidden in both directions.
		elements.inAppsGUI.showPopup(show);
		elements.radioButtonsAnimation.Animate(!show);
		elements.characterStatsPanelAnimation.Animate(!show);
		elements.shopAnimation.Animate(!show);
		elements.takeEverythingOffAnimation.Animate(!show);
		elements.arrowsNNameAnimation.Animate(!show);
		elements.shareFacebookAnimation.Animate(false);
	}

	public void forceBuyhideGUI()
	{
		// Hides the same panels as showInApps(true), but leaves the character stats panel as it is
		// and closes the in-app popup instead of opening it.
		elements.inAppsGUI.showPopup(false);
		elements.radioButtonsAnimation.Animate(false);
		elements.shopAnimation.Animate(false);
		elements.takeEverythingOffAnimation.Animate(false);
		elements.arrowsNNameAnimation.Animate(false);
		elements.shareFacebookAnimation.Animate(false);
	}

	public void authorizationFailed()
	{
		socialPopup.showPopup(Localization.Get("authorization failed"), true, true);
	}

	public void postSuccess()
	{
	}

	public void postCanceled()
	{
		socialPopup.showPopup(Localization.Get("post not send"), true, false);
	}

	public void postFailed()
	{
		socialPopup.showPopup(Localization.Get("post not send"), false, true);
	}

	public void showFacebookShareButton(bool show)
	{
		elements.shareFacebookAnimation.Animate(show);
	}

	public void hideSocialInfoPopup()
	{
		socialPopup.hidePopup();
	}

	public void showLeftArrow(bool show)
	{
		elements.LeftArrowSprite.enabled = show;
	}

	public void showRightArrow(bool show)
	{
		elements.RightArrowSprite.enabled = show;
	}

	public void showLoadingPanel(bool show)
	{
		elements.loadingPanelAnimation.Animate(show);
	}

	public void showRewardPopup(bool rewardInGold, int rewardValue)
	{
		rewardPopup.showReward(rewardInGold, rewardValue);
	}

	public void showBuyButtonPulse(bool show)
	{
		// Disabling the tween stops it at whatever scale it had reached, so the scale is reset to
		// one to avoid a stuck, enlarged button.
		elements.buyButtonPulse.enabled = show;
		if (!show)
		{
			elements.buyButtonPulse.transform.localScale = Vector3.one;
		}
	}

	public void showWouldYouLikeToBuyPopup(bool show)
	{
		WouldYouLikeToBuyPanelAnimation.Animate(show);
	}

	public void showBuyTip(bool show)
	{
		elements.forceBuyTipAnimation.Animate(show);
	}

	public void showFakeRadioButtons(bool show)
	{
		elements.forceBuyFakeRadioButtonsAnimation.Animate(show);
	}

	public void buyCurrentItem()
	{
		// Each of the buy, shop, play and back handlers sends its fixed code before delegating to
		// characterCustomization.
		MonoSingleton<CallAndroidHelper>.instance.CallAndroid("100");
		characterCustomization.buyCurrentItem();
	}

	public void changeItemPrevious()
	{
		characterCustomization.changeItemPrevious();
	}

	public void changeItemNext()
	{
		characterCustomization.changeItemNext();
	}

	public void radioButtonChooseCharacter()
	{
		characterCustomization.radioButtonChooseCharacter();
	}

	public void radioButtonChooseCollar()
	{
		characterCustomization.radioButtonChooseCollar();
	}

	public void radioButtonChooseHat()
	{
		characterCustomization.radioButtonChooseHat();
	}

	public void radioButtonChooseGlasses()
	{
		characterCustomization.radioButtonChooseGlasses();
	}

	public void radioButtonChooseShoes()
	{
		characterCustomization.radioButtonChooseShoes();
	}

	public void photoTouched()
	{
		characterCustomization.photoTouched();
	}

	public void openShop()
	{
		MonoSingleton<CallAndroidHelper>.instance.CallAndroid("100");
		characterCustomization.openShop();
	}

	public void closeShop()
	{
		characterCustomization.closeShop();
	}

	public void takeEverythingOff()
	{
		characterCustomization.takeEverythingOff();
	}

	public void facebookShare()
	{
		characterCustomization.facebookShare();
	}

	public void closeSocialPopup()
	{
		characterCustomization.closeSocialPopup();
	}

	public void play()
	{
		MonoSingleton<CallAndroidHelper>.instance.CallAndroid("91");
		characterCustomization.play();
	}

	public void backToMenu()
	{
		MonoSingleton<CallAndroidHelper>.instance.CallAndroid("91");
		characterCustomization.backToMenu();
	}

	public void BuyCatYesPressed()
	{
		characterCustomization.BuyCatYesPressed();
	}

	public void BuyCatNoPressed()
	{
		characterCustomization.BuyCatNoPressed();
	}

	public void CatModelPressed()
	{
		characterCustomization.CatModelPressed();
	}

	public void showCatButton(bool show)
	{
		// Toggles only the collider, so the cat model stays visible but cannot be pressed.
		elements.catModelButtonCollider.enabled = show;
	}

	public void takePhoto()
	{
		characterCustomization.takePhoto();
	}

	public void showChooseGameModePopup(bool show)
	{
		elements.chooseGameModePanelAnimation.Animate(show);
	}

	public void chooseGameModeSinglePlayerPressed()
	{
		characterCustomization.chooseGameModeSinglePlayerPressed();
	}

	public void chooseGameModeMultiplayerPressed()
	{
		characterCustomization.chooseGameModeMultiplayerPressed();
	}

	public void closeForceUpgradeAddMoney()
	{
		elements.forceUpgradeAddMoneyPanel.Animate(false);
	}

	public void showForceUpgradeAddMoney(int requiredGold)
	{
		// Shows the required gold amount, opens the add-money panel with its animation and the
		// fake shop, and then fills in the current balances.
		elements.addedGoldLabel.text = requiredGold.ToString();
		elements.forceUpgradeAddMoneyPanel.Animate(true);
		elements.forceUpgradeAddMoneyAnimation.Play();
		showFakeShop(true);
		refreshForceUpdateResources();
	}

	public void refreshForceUpdateResources()
	{
		// Reads the gold and gem totals from PrefsKeysMain each time it is called, so calling it
		// again after a purchase updates the labels.
		elements.goldResources.text = PrefsKeysMain.getGold().ToString();
		elements.gemsResources.text = PrefsKeysMain.getGems().ToString();
	}

	public void showFakeShop(bool show)
	{
		elements.fakeShopPanelAnimation.Animate(show);
	}

	public void CharacterRadioButtonActive(bool isActive)
	{
		// Exactly one of the two descriptions is active. Both fields must have been set by Start
		// first.
		if (isActive)
		{
			descriptionCharacter.SetActive(true);
			descriptionItem.SetActive(false);
		}
		else
		{
			descriptionItem.SetActive(true);
			descriptionCharacter.SetActive(false);
		}
	}
}
