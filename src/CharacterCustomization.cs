/*
 * Runs the customization scene, where players browse characters and four accessory categories
 * (hats, collars, glasses and shoes), see prices, buy with gems or gold, and start play with the
 * chosen look. Start gathers the scene's model transforms into lists, reads the saved selection
 * from PrefsKeys and shows it. After that, the arrow and radio-button handlers move a "current"
 * index per category, while a matching "owned" index remembers the last unlocked choice to fall
 * back to. The show methods move the selected character to CharacterPosition or parent an
 * accessory onto the character's grip points, and they park every other object at a far-off hide
 * height. Purchases spend PrefsKeysMain currency, mark the item unlocked and purchased in
 * MainCharacters or StuffSingleton, and save it. A forced-upgrade mode read from prefs steers the
 * player toward buying one specific character before playing.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Implements SocialControllerInterface so that the share results requested by facebookShare come
/// back to the callbacks near the end of the class.
/// </summary>
public class CharacterCustomization : MonoBehaviour, SocialControllerInterface
{
    /// <summary>
    /// Seconds between a character being shown and its focus animation, and again between that
    /// animation and the return to idle, as used by showRoar and characterRoar.
    /// </summary>
    private const float 		ROAR_AFTER				= 3.5f;
    /// <summary>
    /// Local Y used to park unselected models and accessories out of sight instead of disabling
    /// them; every show method and hideCharacter moves objects to (0, 5000, 0).
    /// </summary>
    private const float HIDE_POSITION_Y = 5000f;

    /// <summary>
    /// Inspector toggle read by Update each frame; when it is set, Update clears it and adds
    /// GiveGemsBitch and GiveGoldBitch to the saved balances once.
    /// </summary>
    public bool GiveMeMoneyBitch;
    public int GiveGemsBitch;
    public int GiveGoldBitch;
    
    public CharacterCustomizationGUI 					customizationGUI;

    /// <summary>
    /// Anchor whose local position and rotation the selected character copies; the LockedCharacter
    /// placeholder is moved here when the character is not visible.
    /// </summary>
    public Transform 			CharacterPosition;

    /// <summary>
    /// Parent transforms whose children are collected in Start; an accessory that is not selected
    /// is re-parented back to its list before it is parked.
    /// </summary>
    public Transform 			CharacterList;
    public Transform 			LockedCharacter;
    public Transform 			HatList;
    public Transform 			CollarList;
    public Transform 			GlassesList;
    public Transform 			ShoesList;

    /// <summary>
    /// Character models sorted by GameObject name, so a list position is not a MainCharacters
    /// index; code converts between the two through characterNumber and prefsToPosition.
    /// </summary>
    private List<CharacterCustomizationInitializer>
                                CharacterInitialization;
    /// <summary>
    /// Filled in child order, and the same index is used for StuffSingleton's hats, collars and
    /// glasses arrays, so the child order must line up with those arrays.
    /// </summary>
    private List<Transform> 	HatInitialization;
    private List<Transform> 	CollarInitialization;
    private List<Transform> 	GlassesInitialization;
    /// <summary>
    /// One ShoesList per child of ShoesList, each holding four foot pieces; the index also
    /// addresses StuffSingleton.Instance.shoes.
    /// </summary>
    public List<ShoesList>  	ShoesInitialization;
    
    public CharacterCustomizationZoom 					characterZoom;
    
    private bool 												chooseShoes 				= false;
    
    /// <summary>
    /// The owned fields hold the last unlocked choice per category, and the current fields hold
    /// what is being browsed; -1 for an accessory means nothing is worn. Switching tab resets the
    /// other categories' current values to owned.
    /// </summary>
    private int					 								ownedShoes 					= -1;
    private int 												ownedCharacter 				= 0;
    /// <summary>
    /// A list position in CharacterInitialization, from 0 to Count-1, never -1; it is converted to
    /// characterNumber when saved.
    /// </summary>
    private int 												currentCharacter			= 0;
    
    private int													ownedHat 					= -1;

    private int 												ownedCollar 				= -1;
    private int 												ownedGlasses 				= -1;
    
    private int													currentShoes				= -1;
    private int													currentHat					= -1;
    private int													currentCollar				= -1;
    private int 												currentGlasses				= -1;
    
    /// <summary>
    /// Each radio handler sets one of these five flags true and the rest false, and the browse,
    /// show and buy methods branch on them in the order character, hat, collar, glasses, shoes.
    /// </summary>
    private bool												chooseCharacter				= true;
    private bool 												chooseHat					= false;
    private bool 												chooseCollar				= false;
    private bool 												chooseGlasses				= false;

    /// <summary>
    /// characterNumber of the character the forced-upgrade flow targets, or -1 when there is none;
    /// it must go through prefsToPosition before it can be compared with list positions.
    /// </summary>
    private int													forcedCharacterIndex		= -1;

    /// <summary>
    /// Toggled by photoTouched and cleared by closeSocialPopup.
    /// </summary>
    private bool												photoMode					= false;
    /// <summary>
    /// Set only in the forced first stage. It keeps the photo button hidden on unlocked characters,
    /// sends a character purchase straight to play, and makes playLevel clear the force prefs.
    /// </summary>
    private bool												forceBuy					= false;

    /// <summary>
    /// Receives the stats of whichever character showCharacter displays, locked or not.
    /// </summary>
    public CharacterStatsController 							characterStats;
    
    private void Awake()
    {
        // Ads are turned off for this scene only while a forced character upgrade is pending
        // outside multiplayer.
        if (
            PrefsKeys.getForceingCharacterUpgrade() &&
            GameState.MultiplayerMode == false
            )
        {
            // we do not want to show ads in this scene
            InHouseAdController.Instance.disableShowingAdsInThisScene();
        }
    }

	// Use this for initialization
	void Start () 
	{
	    // Time scale is reset to 1 because the Invoke timers used here (the delayed accessory show
	    // and the roar) run on scaled time and would stall if it were left at zero.
	    SoundManager.StopMusic();

        Time.timeScale = 1;
		
		// Saved unlock and visibility data must be loaded before any show method reads
		// prefsParams.
		MainCharacters.Instance.loadDataFromPrefs();
		StuffSingleton.Instance.loadDataFromPrefs();
        
        CharacterInitialization = new List<CharacterCustomizationInitializer>();
		foreach (Transform child in CharacterList.transform)
		{
			CharacterInitialization.Add(child.GetComponent<CharacterCustomizationInitializer>());
		}
        
        // Sorting by name fixes the browse order; because that order differs from the
        // MainCharacters order, lookups go through characterNumber.
        CharacterInitialization = CharacterInitialization.OrderBy(x => x.name).ToList<CharacterCustomizationInitializer>();
        
        HatInitialization = new List<Transform>();
		foreach (Transform child in HatList.transform)
		{
			HatInitialization.Add(child);
		}
		
		CollarInitialization = new List<Transform>();
		foreach (Transform child in CollarList.transform)
		{
			CollarInitialization.Add(child);
		}
		
		GlassesInitialization = new List<Transform>();
		foreach (Transform child in GlassesList.transform)
		{
			GlassesInitialization.Add(child);
		}
		
		ShoesInitialization = new List<ShoesList>();
		foreach (Transform child in ShoesList.transform)
		{
			// Finds the ShoesList component on the child itself or below it, so the component may
			// sit on a nested object.
			ShoesInitialization.Add(child.GetComponentInChildren<ShoesList>());
		}

        TimeToUpgradeController.checkDogCondition();

        // Needs every list filled first, since it maps saved numbers to list positions and places
        // the character.
        showSelectedCharacter();

        SocialControllerPro.Instance.setReceiver(this);

        SocialRewardController.socialRewardData reward = SocialRewardController.getReward();
        // getReward returns null when there is nothing to announce, and then no popup opens.
        if (reward != null)
        {
            customizationGUI.showRewardPopup(reward.RewardInGold, reward.RewardValue);
        }
        
        InAppAndroid.consumeInventory();
	}

    private void Update()
    {
       // The flag is cleared before the amounts are added, so one setting adds them once instead
       // of every frame; negative amounts lower the balances.
       if (GiveMeMoneyBitch) {
            GiveMeMoneyBitch = false;
            PrefsKeysMain.setGems((PrefsKeysMain.getGems()) + GiveGemsBitch);
            PrefsKeysMain.setGold((PrefsKeysMain.getGold()) + GiveGoldBitch);
        }
    }

	/// <summary>
	/// Picks the starting character: the forced-upgrade target when a forced upgrade is pending in
	/// single player, otherwise the saved selection. Accessory indexes come straight from prefs and
	/// seed both current and owned, so the player starts in their saved look.
	/// </summary>
	void showSelectedCharacter()
	{
        if (PrefsKeys.getForceingCharacterUpgrade() && !GameState.MultiplayerMode)
        {
            // 1 and 2 select the two forced-upgrade stages. -1 means the flag is set without a
            // target, which only logs and leaves currentCharacter at its default position 0.
            forcedCharacterIndex = PrefsKeys.getCharacterForceToBuyIndex();

            if (forcedCharacterIndex == -1)
            {
                Debug.LogError("CharacterCustomization, showSelectedCharacter(), Character forced but index == -1!");
            }
            else
            {
                // First stage: the buy button pulses, the regular GUI is hidden, fake radio
                // buttons appear, and forceBuy makes the purchase lead straight to play. If the
                // one-time gold grant is still unpaid, the GUI offers it using the character's
                // gold price as the amount; otherwise the fake shop opens.
                if (forcedCharacterIndex == 1)
                {
                    AnalyticsTutorials.timeToUpgradeCustomisationOpened(1);

                    currentCharacter = prefsToPosition(forcedCharacterIndex);
                    customizationGUI.showBuyButtonPulse(true);
                    forceBuy = true;

                    customizationGUI.forceBuyhideGUI();

                    customizationGUI.showFakeRadioButtons(true);

                    if (!PrefsKeys.getForceBuyGoldAdded())
                    {
                        customizationGUI.showForceUpgradeAddMoney(MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gold);
                    }
                    else
                    {
                        customizationGUI.refreshForceUpdateResources();
                        customizationGUI.showFakeShop(true);
                    }
                }
                else if (forcedCharacterIndex == 2)
                {
                    // Second stage only pulses the buy button and records that the upgrade prompt
                    // was shown; forceBuy stays false, so normal navigation applies.
                    AnalyticsTutorials.timeToUpgradeCustomisationOpened(2);

                    currentCharacter = prefsToPosition(forcedCharacterIndex);

                    customizationGUI.showBuyButtonPulse(true);
                    
                    PrefsKeys.setTimeToUpgradeShown(true);
                }
                else
                {
                    // Any other forced value falls back to the saved character and logs an error.
                    currentCharacter = prefsToPosition(PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character));
                    Debug.LogError("CharacterCustomization, showSelectedCharacter(), Character index different than CHARACTER_FORCED_INDEX_FIRST and CHARACTER_FORCED_INDEX_SECOND");
                }
            }
        }
        else
        {
            currentCharacter = prefsToPosition(PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character));
        }
        
		currentHat =
			PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat);
		currentCollar =
			PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Collar);
		currentGlasses = 
			PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Glasses);
		currentShoes =
			PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Shoes);
		
		// ownedCharacter always starts at the saved character, even when currentCharacter points
		// at the forced one. Switching to an accessory tab therefore returns to the saved
		// character while the forced one is still locked.
		ownedCharacter =
			prefsToPosition(PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character));
		ownedHat =
			currentHat;
		ownedCollar =
			currentCollar;
		ownedGlasses =
			currentGlasses;
		ownedShoes =
			currentShoes;

        // Only the character is placed here; the accessories are first attached in
        // showStuffOnCharacter, invoked 0.1 seconds later together with the arrows.
        showCharacter(currentCharacter);

        Invoke("showStuffOnCharacter",0.1f);
	}

    /// <summary>
    /// Grants the forced character's gold price once, and only in forced stage 1 while the prefs
    /// flag says the grant is unpaid; setting the flag makes later calls add nothing. Example: a
    /// forced character priced 500 gold adds exactly 500 to the balance, then the gold sound plays.
    /// </summary>
    public void addMoneyForFirstForceBuy()
    {
        if (forcedCharacterIndex == 1 && !PrefsKeys.getForceBuyGoldAdded())
        {
            currentCharacter = prefsToPosition(forcedCharacterIndex);
            PrefsKeysMain.addGoldPositive(MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gold);
            customizationGUI.refreshForceUpdateResources();
            PrefsKeys.setForceBuyGoldAdded(true);
            SoundManager.PlayCappedSFX(GAMESounds.goldSound, GAMESounds.CAPPED_ID, SoundManager.Instance.volumeSFX, SoundManager.Instance.pitchSFX, new Vector3());
        }
    }

    /// <summary>
    /// Linear search for the list position whose characterNumber matches. For example, if the name
    /// sort puts characterNumber 3 first, prefsToPosition(3) returns 0. An unknown number logs a
    /// warning and yields position 0, so callers never receive -1.
    /// </summary>
    int prefsToPosition(int indexInSingleton)
    {
        for (int i = 0; i < CharacterInitialization.Count; i++)
        {
            if (indexInSingleton == CharacterInitialization[i].characterNumber)
            {
                return i;
            }
        }
        Debug.LogWarning("CharacterCustomization, prefsToPosition(), number not found, returning 0!");
        return 0;
    }

    /// <summary>
    /// Accessories are attached before showCharacter runs, and showCharacter goes last so that the
    /// character's name and price stay in the GUI, since each show call overwrites the display
    /// name.
    /// </summary>
    void showStuffOnCharacter()
    {

        showHat(currentHat);
        showCollar(currentCollar);
        showGlasses(currentGlasses);
        showShoes(currentShoes);
        showCharacter(currentCharacter);

        customizationGUI.showLeftArrow(true);
        customizationGUI.showRightArrow(true);
    }
    
    /// <summary>
    /// Steps the active category back by one, wrapping around. Characters wrap from 0 to Count-1.
    /// Accessories include a -1 "nothing" slot, so with 3 hats the order going back is 2, 1, 0, -1,
    /// then 2 again. Invisible accessories are skipped by recursing, which re-runs the whole method
    /// including its GUI calls.
    /// </summary>
    public void changeItemPrevious()
    {
        hideWouldYouLikeToBuyPopup();
        customizationGUI.showRightArrow(true);

		if (chooseCharacter)
		{
			currentCharacter --;
			if (currentCharacter < 0)
			{
				currentCharacter = CharacterInitialization.Count -1;
			} else {
                customizationGUI.showLeftArrow(true);
            }
			
			// Changing character re-attaches every accessory to the grips of the newly selected
			// model, which getStats reads from the already updated currentCharacter, before
			// showCharacter moves that model into place.
			showHat(currentHat);
			showCollar(currentCollar);
			showGlasses(currentGlasses);
            showShoes(currentShoes);
            showCharacter(currentCharacter);
		} else if (chooseHat)
		{
			currentHat --;
            // Because -1 is a valid "no hat" slot, the wrap happens only below it: a step back
            // from -1 gives -2, which becomes the last hat index.
            if (currentHat < -1)
            {
                currentHat = HatInitialization.Count - 1;
            } else {
                customizationGUI.showLeftArrow(true);
            }
			
			// The -1 slot is never skipped, so if every hat is invisible the recursion stops when
			// it reaches -1.
			if (currentHat > -1 && !StuffSingleton.Instance.hats[currentHat].prefsParams.visible)
			{
				changeItemPrevious();
				return;
			}
			showHat(currentHat);
		} else if (chooseCollar)
		{
			currentCollar --;
			if (currentCollar < -1)
            {
                currentCollar = CollarInitialization.Count - 1;
            } else {
                customizationGUI.showLeftArrow(true);
            }

			if (currentCollar > -1 && !StuffSingleton.Instance.collars[currentCollar].prefsParams.visible)
			{
				changeItemPrevious();
				return;
			}
			showCollar(currentCollar);
		} else if (chooseGlasses)
		{
			currentGlasses --;
			if (currentGlasses < -1)
            {
                currentGlasses = GlassesInitialization.Count - 1;
            } else {
                customizationGUI.showLeftArrow(true);
            }
			
			if (currentGlasses > -1 && !StuffSingleton.Instance.glasses[currentGlasses].prefsParams.visible)
			{
				changeItemPrevious();
				return;
			}
			showGlasses(currentGlasses);
		} else if (chooseShoes)
		{
			currentShoes --;
			if (currentShoes < -1)
            {
                currentShoes = ShoesInitialization.Count - 1;
            } else {
                customizationGUI.showLeftArrow(true);
            }

			if (currentShoes > -1 && !StuffSingleton.Instance.shoes[currentShoes].prefsParams.visible)
			{
				changeItemPrevious();
				return;
			}
			showShoes(currentShoes);
		}
    }

	/// <summary>
	/// Works like changeItemPrevious going forward. Characters wrap from Count-1 to 0, and
	/// accessories from the last index to -1; for example, with 3 collars the order is 0, 1, 2, -1,
	/// 0. Skipping invisible items by recursion ends at the latest on the -1 slot.
	/// </summary>
	public void changeItemNext()
	{
        hideWouldYouLikeToBuyPopup();
        customizationGUI.showLeftArrow(true);


		if (chooseCharacter)
		{
			currentCharacter ++;
			if (currentCharacter > CharacterInitialization.Count -1)
			{
				currentCharacter = 0;
            } else {
                customizationGUI.showRightArrow(true);
            }

			showHat(currentHat);
			showCollar(currentCollar);
			showGlasses(currentGlasses);
			showShoes(currentShoes);
			showCharacter(currentCharacter);
		} else if (chooseHat)
		{
			currentHat ++;
			if (currentHat > HatInitialization.Count -1)
			{
				currentHat = -1;
            } else {
                customizationGUI.showRightArrow(true);
            }

			if (currentHat > -1 && !StuffSingleton.Instance.hats[currentHat].prefsParams.visible)
			{
				changeItemNext();
				return;
			}
			showHat(currentHat);
		} else if (chooseCollar)
		{
			currentCollar ++;
			if (currentCollar > CollarInitialization.Count -1)
			{
				currentCollar = -1;
            } else {
                customizationGUI.showRightArrow(true);
            }
			
			if (currentCollar > -1 && !StuffSingleton.Instance.collars[currentCollar].prefsParams.visible)
			{
				changeItemNext();
				return;
			}
			showCollar(currentCollar);
		} else if (chooseGlasses)
		{
			currentGlasses ++;
			if (currentGlasses > GlassesInitialization.Count -1)
			{
				currentGlasses = -1;
            } else {
                customizationGUI.showRightArrow(true);
            }

			if (currentGlasses > -1 && !StuffSingleton.Instance.glasses[currentGlasses].prefsParams.visible)
			{
				changeItemNext();
				return;
			}
			showGlasses(currentGlasses);
		} else if (chooseShoes)
		{
			currentShoes ++;
			if (currentShoes > ShoesInitialization.Count -1)
			{
				currentShoes = -1;
            } else {
                customizationGUI.showRightArrow(true);
            }
			
			if (currentShoes > -1 && !StuffSingleton.Instance.shoes[currentShoes].prefsParams.visible)
			{
				changeItemNext();
				return;
			}
			showShoes(currentShoes);
		}

        hideWouldYouLikeToBuyPopup();
	}

	/// <summary>
	/// Places one character and updates its price, play and buy buttons, buy tip and stats. Every
	/// caller passes the currentCharacter field, so the parameter and this.currentCharacter hold
	/// the same position. The parameter drives data lookups; the field drives the forced-upgrade
	/// checks and ownedCharacter.
	/// </summary>
	void showCharacter(int currentCharacter)
	{
		// Each call restarts the roar timer, so the focus animation plays ROAR_AFTER seconds after
		// the last character change, not after the first.
		showRoar();
		
		int numCharacters = CharacterInitialization.Count;
        Vector3 hidePosition = new Vector3(0f, HIDE_POSITION_Y, 0f);
        // Forced target as a list position, or -1 when no forced upgrade is active.
        int forcedPosition = forcedCharacterIndex > -1 ? prefsToPosition(forcedCharacterIndex) : -1;

        if (this.currentCharacter == forcedPosition)
        {
            customizationGUI.showBuyButtonPulse(true);
        }
        else
        {
            customizationGUI.showBuyButtonPulse(false);
        }

        // The buy tip shows when browsing at or past the forced character's position while the
        // owned character sits before it. Example: with the forced character at position 3 and
        // owned at 1, browsing position 3 or 4 shows the tip, and position 2 does not.
        if (
        		this.currentCharacter >= forcedPosition &&
                forcedCharacterIndex > -1 &&
        		ownedCharacter < forcedPosition &&
                forcedCharacterIndex > -1
        	)
        {
            customizationGUI.showBuyTip(true);
        }
        else
        {
            customizationGUI.showBuyTip(false);
        }
        
        setCharacterStats(MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber]);

		// Locked character: play and photo are hidden and the buy button is shown. The displayed
		// price is gold when that is above zero, otherwise gems.
		if (!MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.unlocked)
		{
			showPlayButton(false);
			
			if (MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gold > 0)
			{
				customizationGUI.setPrice(true, MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gold);
				customizationGUI.showPrice(true);
                customizationGUI.showPhotoButton(false);
            } else if (MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gems >0)
			{
				customizationGUI.setPrice(false, MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gems);
				customizationGUI.showPrice(true);
                customizationGUI.showPhotoButton(false);
            } else
			{
				Debug.LogWarning("character " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
			}

            showCatButton(true);
		} else
		{
			// An unlocked character becomes the owned one, so accessory tabs and backToMenu return
			// to it; during a forced purchase the photo button stays hidden.
			showPlayButton(true);
			customizationGUI.showPrice(false);

            if (!forceBuy)
            {
                customizationGUI.showPhotoButton(true);
            }

			ownedCharacter = this.currentCharacter;
            showCatButton(false);
        }
		
		// Only a visible character is shown: the selected model copies CharacterPosition's local
		// pose and all others are parked. An invisible one shows the LockedCharacter placeholder
		// with a "? ? ?" name and no play, price or photo button, overriding what was set above.
		if (MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.visible)
		{
			string name = Localization.Get(MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName);
			customizationGUI.changeDisplayName(name);
            for (int i = 0; i < numCharacters; i++) {
				if (
                    i == currentCharacter
                    )
                {
					CharacterInitialization[i].transform.localPosition = CharacterPosition.localPosition;
					CharacterInitialization[i].transform.localRotation = CharacterPosition.localRotation;
				} else
				{
					CharacterInitialization[i].transform.localPosition = hidePosition;
				}
			}
			LockedCharacter.localPosition = hidePosition;
 
		} else
		{
			showPlayButton(false);
			customizationGUI.showPrice(false);
            customizationGUI.showPhotoButton(false);

            customizationGUI.changeDisplayName("? ? ?");
			
			for (int i = 0; i < numCharacters; i++) {
				CharacterInitialization[i].transform.localPosition = hidePosition;
			}
			LockedCharacter.localPosition = CharacterPosition.localPosition;
		}
	}

	/// <summary>
	/// Attaches the hat at index currentHat to the current character, or parks every hat for -1.
	/// Price, play and buy-button changes run only while the hat tab is active, so other tabs can
	/// call this just to dress the character. The display name is set whenever a hat is worn, so
	/// the last show call in a sequence decides which name the GUI shows.
	/// </summary>
	void showHat(int currentHat)
	{
		int numHats = HatInitialization.Count;
        Vector3 hidePosition = new Vector3(0f, HIDE_POSITION_Y, 0f);

		// Hat
        if (currentHat > -1)
        {
			if (chooseHat)
			{
                if (!StuffSingleton.Instance.hats[currentHat].prefsParams.unlocked)
                {
                    showPlayButton(false);

                    if (StuffSingleton.Instance.hats[currentHat].gold > 0)
                    {
                        customizationGUI.setPrice(true, StuffSingleton.Instance.hats[currentHat].gold);
                        customizationGUI.showPrice(true);

                    }
                    else if (StuffSingleton.Instance.hats[currentHat].gems > 0)
                    {
                        customizationGUI.setPrice(false, StuffSingleton.Instance.hats[currentHat].gems);
                        customizationGUI.showPrice(true);
                    }
                    else
                    {
                        Debug.LogWarning("Hat " + StuffSingleton.Instance.hats[currentHat].displayName + " has both gems and gold == 0!");
                    }

                    showCatButton(true);
                }
                else
                {
                    showPlayButton(true);
                    customizationGUI.showPrice(false);

                    // An unlocked hat seen in the hat tab becomes the owned one, which the radio
                    // handlers and backToMenu fall back to.
                    ownedHat = this.currentHat;

                    showCatButton(false);
                }
			}

            string name = StuffSingleton.Instance.hats[currentHat].displayName;
            customizationGUI.changeDisplayName(name);
            
            for (int i = 0; i < numHats; i++) {
                
                if (i == currentHat)
				{
                    // The hat is parented to the current character's hatGrip, so it moves and
                    // hides with that model. The negated CenterPoint offset puts that point on the
                    // grip origin; for example, a CenterPoint at (0, 0.2, 0) gives a local
                    // position of (0, -0.2, 0). The hat is then scaled by the character's
                    // hatScale.
                    CharacterStats charStats = CharacterInitialization[currentCharacter].getStats();
                    
					HatInitialization[i].parent = charStats.hatGrip;
					HatInitialization[i].localPosition = -StuffSingleton.Instance.hats[currentHat].CenterPoint[0].localPosition;
					HatInitialization[i].localRotation = Quaternion.identity;
					HatInitialization[i].localScale = Vector3.one * MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].hatScale;
				} else
				{
					// Hats that are not selected go back under HatList before parking, so they no
					// longer follow a character.
					HatInitialization[i].parent = HatList;
					HatInitialization[i].localPosition = hidePosition;
				}
			}
		} else
		{
			// The empty slot counts as a free choice in the hat tab: play is allowed and -1
			// becomes owned.
			if (chooseHat)
			{
                showPlayButton(true);

                // Label shown for the empty hat slot.
                customizationGUI.changeDisplayName("无");
                customizationGUI.showPrice(false);

                ownedHat = this.currentHat;
			}
			for (int i = 0; i < numHats; i++) {
			
				HatInitialization[i].parent = HatList;
				HatInitialization[i].localPosition = hidePosition;
				
			}
		}
		
	}

	/// <summary>
	/// Follows the showHat scheme for collars, using collarGrip and collarScale, and also logs a
	/// warning when the shown collar is flagged invisible.
	/// </summary>
	void showCollar(int currentCollar)
	{
		int numCollars = CollarInitialization.Count;
		Vector3 hidePosition = new Vector3(0f, HIDE_POSITION_Y, 0f);

		// Collar
		if (currentCollar > -1)
        {
			if (!StuffSingleton.Instance.collars[currentCollar].prefsParams.visible)
			{
				Debug.LogWarning("Collar " + StuffSingleton.Instance.collars[currentCollar].displayName + " has vissible == false");
			}
			if (chooseCollar)
			{
                if (!StuffSingleton.Instance.collars[currentCollar].prefsParams.unlocked)
                {
                    showPlayButton(false);

                    if (StuffSingleton.Instance.collars[currentCollar].gold > 0)
                    {
                        customizationGUI.setPrice(true, StuffSingleton.Instance.collars[currentCollar].gold);
                        customizationGUI.showPrice(true);

                    }
                    else if (StuffSingleton.Instance.collars[currentCollar].gems > 0)
                    {
                        customizationGUI.setPrice(false, StuffSingleton.Instance.collars[currentCollar].gems);
                        customizationGUI.showPrice(true);
                    }
                    else
                    {
                        Debug.LogWarning("Collar " + StuffSingleton.Instance.collars[currentCollar].displayName + " has both gems and gold == 0!");
                    }

                    showCatButton(true);
                }
                else
                {
                    showPlayButton(true);
                    customizationGUI.showPrice(false);

                    ownedCollar = this.currentCollar;

                    showCatButton(false);
                }
			}
			
			customizationGUI.changeDisplayName(StuffSingleton.Instance.collars[currentCollar].displayName);
			
			for (int i = 0; i < numCollars; i++) {
                
                if (i == currentCollar)
				{
                    CharacterStats charStats = CharacterInitialization[currentCharacter].getStats();

                    // Parenting to the grip makes the collar follow the character, including when
                    // hideCharacter parks the models.
                    CollarInitialization[i].parent = charStats.collarGrip;
					CollarInitialization[i].localPosition = -StuffSingleton.Instance.collars[currentCollar].CenterPoint[0].localPosition;
					CollarInitialization[i].localRotation = Quaternion.identity;
					CollarInitialization[i].localScale = Vector3.one * MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].collarScale;
				} else
				{
					CollarInitialization[i].parent = CollarList;
					CollarInitialization[i].localPosition = hidePosition;
				}
			}
			
		} else
		{
			if (chooseCollar)
			{
                showPlayButton(true);

                customizationGUI.changeDisplayName("none");
				customizationGUI.showPrice(false);

				ownedCollar = this.currentCollar;
			}
			for (int i = 0; i < numCollars; i++) {
			
				CollarInitialization[i].parent = CollarList;
				CollarInitialization[i].localPosition = hidePosition;
				
			}
		}
		
	}

	/// <summary>
	/// Follows the showHat scheme for glasses, using glassesGrip and glassesScale, and warns when
	/// the shown glasses are flagged invisible.
	/// </summary>
	void showGlasses(int currentGlasses)
	{
		int numGlasses = GlassesInitialization.Count;
		Vector3 hidePosition = new Vector3(0f, HIDE_POSITION_Y, 0f);

		// Glasses
		if (currentGlasses > -1)
        {
			if (!StuffSingleton.Instance.glasses[currentGlasses].prefsParams.visible)
			{
				Debug.LogWarning("Glasses " + StuffSingleton.Instance.glasses[currentGlasses].displayName + " has vissible == false");
			}
			if (chooseGlasses)
			{
                if (!StuffSingleton.Instance.glasses[currentGlasses].prefsParams.unlocked)
                {
                    showPlayButton(false);

                    if (StuffSingleton.Instance.glasses[currentGlasses].gold > 0)
                    {
                        customizationGUI.setPrice(true, StuffSingleton.Instance.glasses[currentGlasses].gold);
                        customizationGUI.showPrice(true);

                    }
                    else if (StuffSingleton.Instance.glasses[currentGlasses].gems > 0)
                    {
                        customizationGUI.setPrice(false, StuffSingleton.Instance.glasses[currentGlasses].gems);
                        customizationGUI.showPrice(true);
                    }
                    else
                    {
                        Debug.LogWarning("Glasses " + StuffSingleton.Instance.glasses[currentGlasses].displayName + " has both gems and gold == 0!");
                    }

                    showCatButton(true);
                }
                else
                {
                    showPlayButton(true);
                    customizationGUI.showPrice(false);

                    ownedGlasses = this.currentGlasses;

                    showCatButton(false);
                }
			}
			
			string name = StuffSingleton.Instance.glasses[currentGlasses].displayName;
			customizationGUI.changeDisplayName(name);
			
			for (int i = 0; i < numGlasses; i++) {
                
                if (i == currentGlasses)
				{
                    CharacterStats charStats = CharacterInitialization[currentCharacter].getStats();

                    GlassesInitialization[i].parent = charStats.glassesGrip;
                    GlassesInitialization[i].localPosition = -StuffSingleton.Instance.glasses[currentGlasses].CenterPoint[0].localPosition;
					GlassesInitialization[i].localRotation = Quaternion.identity;
					GlassesInitialization[i].localScale = Vector3.one * MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].glassesScale;
				} else
				{
					GlassesInitialization[i].parent = GlassesList;
					GlassesInitialization[i].localPosition = hidePosition;
				}
			}
			
		} else
		{
			if (chooseGlasses)
			{
                showPlayButton(true);

                customizationGUI.changeDisplayName("无");
				customizationGUI.showPrice(false);

				ownedGlasses = this.currentGlasses;
			}
			for (int i = 0; i < numGlasses; i++) {
			
				GlassesInitialization[i].parent = GlassesList;
				GlassesInitialization[i].localPosition = hidePosition;
				
			}
		}
		
	}

	/// <summary>
	/// Follows the showHat scheme with two differences: the buy button is never toggled here, and
	/// each pair has four pieces attached to the character's four shoe grips.
	/// </summary>
	void showShoes(int currentShoes)
	{
		int numShoes = ShoesInitialization.Count;
		Vector3 hidePosition = new Vector3(0f, HIDE_POSITION_Y, 0f);

		// Shoes
		if (currentShoes > -1)
        {
			if (!StuffSingleton.Instance.shoes[currentShoes].prefsParams.visible)
			{
				Debug.LogWarning("Shoes " + StuffSingleton.Instance.shoes[currentShoes].displayName + " has vissible == false");
			}
			if (chooseShoes)
			{
                if (!StuffSingleton.Instance.shoes[currentShoes].prefsParams.unlocked)
                {
                    showPlayButton(false);

                    if (StuffSingleton.Instance.shoes[currentShoes].gold > 0)
                    {
                        customizationGUI.setPrice(true, StuffSingleton.Instance.shoes[currentShoes].gold);
                        customizationGUI.showPrice(true);

                    }
                    else if (StuffSingleton.Instance.shoes[currentShoes].gems > 0)
                    {
                        customizationGUI.setPrice(false, StuffSingleton.Instance.shoes[currentShoes].gems);
                        customizationGUI.showPrice(true);
                    }
                    else
                    {
                        Debug.LogWarning("Shoes " + StuffSingleton.Instance.shoes[currentShoes].displayName + " has both gems and gold == 0!");
                    }
                } else
                {
                    showPlayButton(true);
                    customizationGUI.showPrice(false);

                    ownedShoes = this.currentShoes;
                }
			}
			
			customizationGUI.changeDisplayName(StuffSingleton.Instance.shoes[currentShoes].displayName);
			
			for (int i = 0; i < numShoes; i++) {
                
                if (i == currentShoes)
				{
                    CharacterStats charStats = CharacterInitialization[currentCharacter].getStats();

                    // CenterPoint holds one offset per piece: 0 front left, 1 front right, 2 back
                    // left, 3 back right.
                    ShoesInitialization[i].frontLeft.parent = charStats.shoesFrontLeft;
                    ShoesInitialization[i].frontLeft.localPosition = -StuffSingleton.Instance.shoes[currentShoes].CenterPoint[0].localPosition;
					ShoesInitialization[i].frontLeft.localRotation = Quaternion.identity;
					ShoesInitialization[i].frontLeft.localScale = Vector3.one * MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].shoesScale;
				
					ShoesInitialization[i].frontRight.parent = charStats.shoesFrontRight;
                    ShoesInitialization[i].frontRight.localPosition = -StuffSingleton.Instance.shoes[currentShoes].CenterPoint[1].localPosition;
					ShoesInitialization[i].frontRight.localRotation = Quaternion.identity;
					// Right-side pieces use an x scale of -1 to mirror the left mesh; for example,
					// a shoesScale of 1.2 gives (-1.2, 1.2, 1.2).
					ShoesInitialization[i].frontRight.localScale = new Vector3(-1f, 1f, 1f) * MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].shoesScale;
					
					ShoesInitialization[i].backLeft.parent = charStats.shoesBackLeft;
                    ShoesInitialization[i].backLeft.localPosition = -StuffSingleton.Instance.shoes[currentShoes].CenterPoint[2].localPosition;
					ShoesInitialization[i].backLeft.localRotation = Quaternion.identity;
					ShoesInitialization[i].backLeft.localScale = Vector3.one * MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].shoesScale;
				
					ShoesInitialization[i].backRight.parent = charStats.shoesBackRight;
                    ShoesInitialization[i].backRight.localPosition = -StuffSingleton.Instance.shoes[currentShoes].CenterPoint[3].localPosition;
					ShoesInitialization[i].backRight.localRotation = Quaternion.identity;
					ShoesInitialization[i].backRight.localScale = new Vector3(-1f, 1f, 1f) * MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].shoesScale;

				} else
				{
					// All four pieces of a pair that is not selected return under ShoesList and
					// are parked.
					ShoesInitialization[i].frontLeft.parent = ShoesList;
					ShoesInitialization[i].frontLeft.localPosition = hidePosition;
					
					ShoesInitialization[i].frontRight.parent = ShoesList;
					ShoesInitialization[i].frontRight.localPosition = hidePosition;
					
					
					ShoesInitialization[i].backLeft.parent = ShoesList;
					ShoesInitialization[i].backLeft.localPosition = hidePosition;
					
					ShoesInitialization[i].backRight.parent = ShoesList;
					ShoesInitialization[i].backRight.localPosition = hidePosition;
				}
			}
		} else
		{
			if (chooseShoes)
			{
                showPlayButton(true);

                customizationGUI.changeDisplayName("none");
				customizationGUI.showPrice(false);

				ownedShoes = this.currentShoes;
			}
			for (int i = 0; i < numShoes; i++) {
			
				ShoesInitialization[i].frontLeft.parent = ShoesList;
				ShoesInitialization[i].frontLeft.localPosition = hidePosition;
				
				ShoesInitialization[i].frontRight.parent = ShoesList;
				ShoesInitialization[i].frontRight.localPosition = hidePosition;
				
				
				ShoesInitialization[i].backLeft.parent = ShoesList;
				ShoesInitialization[i].backLeft.localPosition = hidePosition;
				
				ShoesInitialization[i].backRight.parent = ShoesList;
				ShoesInitialization[i].backRight.localPosition = hidePosition;
				
			}
		}
	}
	
	/// <summary>
	/// CancelInvoke runs first so that repeated calls never stack timers; only the newest schedule
	/// fires.
	/// </summary>
	void showRoar()
	{
		CancelInvoke("characterRoar");
		Invoke("characterRoar", ROAR_AFTER);
	}
	
	/// <summary>
	/// Plays on whichever character is current when the timer fires, then schedules the return to
	/// idle ROAR_AFTER seconds later, cancelling any earlier pending one.
	/// </summary>
	void characterRoar()
	{
        CharacterInitialization[currentCharacter].getInteractionAnimationManager().playFocusAnimation(1f);
		CancelInvoke("backToIdleAnimation");
		Invoke("backToIdleAnimation", ROAR_AFTER);
	}
	
	void backToIdleAnimation()
	{
        CharacterInitialization[currentCharacter].getInteractionAnimationManager().backToIdle();
	}
	
	/// <summary>
	/// Dispatches on the active tab flag. stuffBought runs after any branch, whether or not the
	/// purchase spent currency.
	/// </summary>
	public void buyCurrentItem()
	{
		if (chooseCharacter)
		{
			buyCurrentCharacter();
		} else if (chooseHat)
		{
			buyCurrentHat();
		} else if (chooseCollar)
		{
			buyCurrentCollar();
		} else if (chooseGlasses)
		{
			buyCurrentGlasses();
		} else if (chooseShoes)
		{
			buyCurrentShoes();
		}


		CloudPrefsManager.Instance.stuffBought();
	}
	
	/// <summary>
	/// Charges gems when the gems price is positive, otherwise gold. A balance below the price
	/// opens the shop and returns with nothing changed. Example: at a price of 300 gold, a balance
	/// of 250 opens the shop, while a balance of 400 drops to 100.
	/// </summary>
	void buyCurrentCharacter()
	{
		// Character
		
		
		int gems = MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gems;
		int gold = MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].gold;
        if (gems > 0)
        {
            int availableGems = PrefsKeysMain.getGems();
            if (availableGems < gems)
            {
                openShop();
                return;
            }

            PrefsKeysMain.setGems(availableGems - gems);
            GeneralStatsCounter.Instance.addTotalGemsSpent(gems, PrefsKeysMain.PurchaseCategory.Character);

            // During a forced upgrade in single player, the GUI's resource display is refreshed
            // and the purchase is reported for stage 1 or 2.
            if (PrefsKeys.getForceingCharacterUpgrade() && !GameState.MultiplayerMode)
            {
                customizationGUI.refreshForceUpdateResources();
                if (forcedCharacterIndex == 1)
                {
                    AnalyticsTutorials.timeToUpgradeBoughtCharacter(1, MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName);
                }
                else if (forcedCharacterIndex == 2)
                {
                    AnalyticsTutorials.timeToUpgradeBoughtCharacter(2, MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName);
                }
            }
        } else if (gold > 0)
        {
			int availableGold = PrefsKeysMain.getGold();
			if (availableGold < gold)
			{
				openShop();
				return;
			}
			
			PrefsKeysMain.setGold(availableGold -gold);
            GeneralStatsCounter.Instance.addTotalGoldSpent(gold, PrefsKeysMain.PurchaseCategory.Character);

            if (PrefsKeys.getForceingCharacterUpgrade() && !GameState.MultiplayerMode)
            {
                customizationGUI.refreshForceUpdateResources();
                if (forcedCharacterIndex == 1)
                {
                    AnalyticsTutorials.timeToUpgradeBoughtCharacter(1, MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName);
                }
                else if (forcedCharacterIndex == 2)
                {
                    AnalyticsTutorials.timeToUpgradeBoughtCharacter(2, MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName);
                }
            }

        } else {
			Debug.LogWarning("character " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
		}
		
		// Unlock and purchase flags are stored by characterNumber, while ownedCharacter keeps the
		// list position; showCharacter then runs again with the unlocked state.
		ownedCharacter = currentCharacter;
		MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.unlocked = true;
		MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.purchased = true;
		MainCharacters.Instance.saveCharacterPrefs(CharacterInitialization[currentCharacter].characterNumber);
		showCharacter(currentCharacter);
		
		AchievementsController.Instance.CheckCharacterAchievements();

		AnalyticsController.reportBuyCat("character", CharacterInitialization[currentCharacter].characterNumber);
        // In the forced first stage the purchase goes straight to play, which saves the selection
        // and leaves the scene.
        if (forceBuy)
        {
            play();
        }
	}
	
	/// <summary>
	/// Uses the same gems-first payment rule as characters. An item with neither price logs a
	/// warning and returns without unlocking. On success the hat becomes owned, is saved under its
	/// index with StuffType.Hat, is shown again as unlocked, and is reported with both prices.
	/// </summary>
	void buyCurrentHat()
	{
		int gems = StuffSingleton.Instance.hats[currentHat].gems;
		int gold = StuffSingleton.Instance.hats[currentHat].gold;
		if (gems > 0)
		{
			int availableGems = PrefsKeysMain.getGems();
			if (availableGems < gems)
			{
				openShop();
				return;
			}
			
			PrefsKeysMain.setGems(availableGems -gems);
            GeneralStatsCounter.Instance.addTotalGemsSpent(gems, PrefsKeysMain.PurchaseCategory.Hat);
		} else if (gold > 0)
		{
			int availableGold = PrefsKeysMain.getGold();
			if (availableGold < gold)
			{
				openShop();
				return;
			}
			
			PrefsKeysMain.setGold(availableGold -gold);
            GeneralStatsCounter.Instance.addTotalGoldSpent(gold, PrefsKeysMain.PurchaseCategory.Hat);
		} else {
			Debug.LogWarning("Hat " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
			return;
		}

        ownedHat = currentHat;
		StuffSingleton.Instance.hats[currentHat].prefsParams.unlocked = true;
        StuffSingleton.Instance.hats[currentHat].prefsParams.purchased = true;
        StuffSingleton.Instance.saveStuffPrefs(currentHat, PrefsKeys.StuffType.Hat);
		showHat(currentHat);

        string hatname = StuffSingleton.Instance.hats[currentHat].displayName;

        AchievementsController.Instance.CheckHatAchievements();
        
        AnalyticsController.reportBuy("hat", hatname, gold, gems);
	}
	
	/// <summary>
	/// Same flow as buyCurrentHat for the current collar, followed by the collar achievement check.
	/// </summary>
	void buyCurrentCollar()
	{
		int gems = StuffSingleton.Instance.collars[currentCollar].gems;
		int gold = StuffSingleton.Instance.collars[currentCollar].gold;
		if (gems > 0)
		{
			int availableGems = PrefsKeysMain.getGems();
			if (availableGems < gems)
			{
				openShop();
				return;
			}
			
			PrefsKeysMain.setGems(availableGems -gems);
            GeneralStatsCounter.Instance.addTotalGemsSpent(gems, PrefsKeysMain.PurchaseCategory.Collar);
		} else if (gold > 0)
		{
			int availableGold = PrefsKeysMain.getGold();
			if (availableGold < gold)
			{
				openShop();
				return;
			}
			
			PrefsKeysMain.setGold(availableGold -gold);
            GeneralStatsCounter.Instance.addTotalGoldSpent(gold, PrefsKeysMain.PurchaseCategory.Collar);
		} else {
			Debug.LogWarning("Collar " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
			return;
		}
        
        ownedCollar = currentCollar;
		StuffSingleton.Instance.collars[currentCollar].prefsParams.unlocked = true;
        StuffSingleton.Instance.collars[currentCollar].prefsParams.purchased = true;
        StuffSingleton.Instance.saveStuffPrefs(currentCollar, PrefsKeys.StuffType.Collar);
		showCollar(currentCollar);

		string collarName = StuffSingleton.Instance.collars[currentCollar].displayName;

        AchievementsController.Instance.CheckCollarAchievements();
        
        AnalyticsController.reportBuy("collar", collarName, gold, gems);
    }
	
	/// <summary>
	/// Same flow as buyCurrentHat for the current glasses, followed by the glasses achievement
	/// check.
	/// </summary>
	void buyCurrentGlasses()
	{
		int gems = StuffSingleton.Instance.glasses[currentGlasses].gems;
		int gold = StuffSingleton.Instance.glasses[currentGlasses].gold;
		if (gems > 0)
		{
			int availableGems = PrefsKeysMain.getGems();
			if (availableGems < gems)
			{
				openShop();
				return;
			}
			
			PrefsKeysMain.setGems(availableGems -gems);
            GeneralStatsCounter.Instance.addTotalGemsSpent(gems, PrefsKeysMain.PurchaseCategory.Glasses);
        }
		else if (gold > 0)
		{
			int availableGold = PrefsKeysMain.getGold();
			if (availableGold < gold)
			{
				openShop();
				return;
			}
			
			PrefsKeysMain.setGold(availableGold -gold);
            GeneralStatsCounter.Instance.addTotalGoldSpent(gold, PrefsKeysMain.PurchaseCategory.Glasses);
		} else {
			Debug.LogWarning("Glasses " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
			return;
		}

        ownedGlasses = currentGlasses;
        StuffSingleton.Instance.glasses[currentGlasses].prefsParams.unlocked = true;
        StuffSingleton.Instance.glasses[currentGlasses].prefsParams.purchased = true;
        StuffSingleton.Instance.saveStuffPrefs(currentGlasses, PrefsKeys.StuffType.Glasses);
		showGlasses(currentGlasses);

		string glassesName = StuffSingleton.Instance.glasses[currentGlasses].displayName;

        AchievementsController.Instance.CheckGlassesAchievements();
        
        AnalyticsController.reportBuy("glasses", glassesName, gold, gems);
    }
	
	/// <summary>
	/// Same flow as the other accessory purchases for the current shoes; no achievement check is
	/// made.
	/// </summary>
	void buyCurrentShoes()
	{
		int gems = StuffSingleton.Instance.shoes[currentShoes].gems;
		int gold = StuffSingleton.Instance.shoes[currentShoes].gold;
		if (gems > 0)
		{
			int availableGems = PrefsKeysMain.getGems();
			if (availableGems < gems)
			{
				openShop();
				return;
			}
			
			PrefsKeysMain.setGems(availableGems -gems);
            GeneralStatsCounter.Instance.addTotalGemsSpent(gems, PrefsKeysMain.PurchaseCategory.Shoes);
        }
		else if (gold > 0)
		{
			int availableGold = PrefsKeysMain.getGold();
			if (availableGold < gold)
			{
				openShop();
				return;
			}

			PrefsKeysMain.setGold(availableGold -gold);
            GeneralStatsCounter.Instance.addTotalGoldSpent(gold, PrefsKeysMain.PurchaseCategory.Shoes);
		} else {
			Debug.LogWarning("Shoes " + MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].displayName + " has both gems and gold == 0!");
			return;
		}

        ownedShoes = currentShoes;
		StuffSingleton.Instance.shoes[currentShoes].prefsParams.unlocked = true;
        StuffSingleton.Instance.shoes[currentShoes].prefsParams.purchased = true;
        StuffSingleton.Instance.saveStuffPrefs(currentShoes, PrefsKeys.StuffType.Shoes);
		showShoes(currentShoes);

		string shoesName = StuffSingleton.Instance.shoes[currentShoes].displayName;
        
        AnalyticsController.reportBuy("shoes", shoesName, gold, gems);
    }
	
	/// <summary>
	/// Switches to the character tab. Any accessory being browsed but not owned is put back to the
	/// owned one before the character is shown, so a locked preview does not stay on; zoom is
	/// turned off.
	/// </summary>
	public void radioButtonChooseCharacter()
	{
		chooseCharacter = true;
        chooseHat = false;
        chooseCollar = false;
        chooseGlasses = false;

        customizationGUI.CharacterRadioButtonActive(true);
        
        if (currentHat != ownedHat)
        {
        	currentHat = ownedHat;
        	showHat(ownedHat);
        }
        
        
        if (currentCollar != ownedCollar)
        {
        	currentCollar = ownedCollar;
        	showCollar(ownedCollar);
        }
        
        if (currentGlasses != ownedGlasses)
        {
        	currentGlasses = ownedGlasses;
        	showGlasses(ownedGlasses);
        }
        
        chooseShoes = false;
        
        if (currentShoes != ownedShoes)
        {
        	currentShoes = ownedShoes;
        	showShoes(ownedShoes);
        }
        
        showCharacter(currentCharacter);
        characterZoom.zoom(false);

        hideWouldYouLikeToBuyPopup();
    }
	
	/// <summary>
	/// Switches to the collar tab. The character and the other accessories revert to their owned
	/// values, then the current collar is shown with tab-specific price and buttons, and this is
	/// the only tab that zooms in.
	/// </summary>
	public void radioButtonChooseCollar()
	{
		chooseCharacter = false;
        chooseHat = false;
        chooseCollar = true;
        chooseGlasses = false;

        customizationGUI.CharacterRadioButtonActive(false);
        
        if (currentCharacter != ownedCharacter)
        {
        	currentCharacter = ownedCharacter;
        	showCharacter(ownedCharacter);
        }
        
        if (currentGlasses != ownedGlasses)
        {
        	currentGlasses = ownedGlasses;
        	showGlasses(ownedGlasses);
        }
        
        if (currentHat != ownedHat)
        {
        	currentHat = ownedHat;
        	showHat(ownedHat);
        }
        
        chooseShoes = false;
        
        if (currentShoes != ownedShoes)
        {
        	currentShoes = ownedShoes;
        	showShoes(ownedShoes);
        }
	
		showCollar(currentCollar);
        characterZoom.zoom(true);

        hideWouldYouLikeToBuyPopup();
    }
	
	/// <summary>
	/// Hat tab: same reset of the other categories to their owned values, then the hat is shown
	/// with zoom off.
	/// </summary>
	public void radioButtonChooseHat()
	{
		chooseCharacter = false;
        chooseHat = true;
        chooseCollar = false;
        chooseGlasses = false;
        
        customizationGUI.CharacterRadioButtonActive(false);
        
        if (currentCharacter != ownedCharacter)
        {
        	currentCharacter = ownedCharacter;
        	showCharacter(ownedCharacter);
        }
        
        if (currentCollar != ownedCollar)
        {
        	currentCollar = ownedCollar;
        	showCollar(ownedCollar);
        }
        
        if (currentGlasses != ownedGlasses)
        {
        	currentGlasses = ownedGlasses;
        	showGlasses(ownedGlasses);
        }
        
        chooseShoes = false;
        
        if (currentShoes != ownedShoes)
        {
        	currentShoes = ownedShoes;
        	showShoes(ownedShoes);
        }
        
        showHat(currentHat);
        characterZoom.zoom(false);
    }
	
	/// <summary>
	/// Glasses tab: same reset of the other categories to their owned values, with zoom off.
	/// </summary>
	public void radioButtonChooseGlasses()
	{
		chooseCharacter = false;
        chooseHat= false;
        chooseCollar = false;
        chooseGlasses = true;
        
        customizationGUI.CharacterRadioButtonActive(false);
        
        if (currentCharacter != ownedCharacter)
        {
        	currentCharacter = ownedCharacter;
        	showCharacter(ownedCharacter);
        }
        
        if (currentCollar != ownedCollar)
        {
        	currentCollar = ownedCollar;
        	showCollar(ownedCollar);
        }
        
        if (currentHat != ownedHat)
        {
        	currentHat = ownedHat;
        	showHat(ownedHat);
        }
        
        chooseShoes = false;
        
        if (currentShoes != ownedShoes)
        {
        	currentShoes = ownedShoes;
        	showShoes(ownedShoes);
        }
        
        showGlasses(currentGlasses);
        characterZoom.zoom(false);

        hideWouldYouLikeToBuyPopup();
    }

	/// <summary>
	/// Shoes tab: resets the other categories to their owned values. The buy button is hidden here
	/// because showShoes never sets it.
	/// </summary>
	public void radioButtonChooseShoes()
	{
		chooseCharacter = false;
        chooseHat = false;
        chooseCollar = false;
        chooseGlasses = false;
        chooseShoes = true;
        
        customizationGUI.CharacterRadioButtonActive(false);
        
        if (currentCharacter != ownedCharacter)
        {
        	currentCharacter = ownedCharacter;
        	showCharacter(ownedCharacter);
        }
        
        if (currentCollar != ownedCollar)
        {
        	currentCollar = ownedCollar;
        	showCollar(ownedCollar);
        }
        
        if (currentHat != ownedHat)
        {
        	currentHat = ownedHat;
        	showHat(ownedHat);
        }
        
        if (currentGlasses != ownedGlasses)
        {
        	currentGlasses = ownedGlasses;
        	showGlasses(ownedGlasses);
        }
        
        showShoes(currentShoes);
        characterZoom.zoom(false);

        showCatButton(false);

        hideWouldYouLikeToBuyPopup();
    }
	
	void showPlayButton(bool show)
	{
		customizationGUI.showPlay(show);
	}
	
	/// <summary>
	/// Returns false when the worn hat, collar or glasses or the current character is locked; -1
	/// accessories count as available, and shoes are not checked.
	/// </summary>
	bool checkIfStuffIsAvailable()
	{
		if (currentHat > -1 && !StuffSingleton.Instance.hats[currentHat].prefsParams.unlocked)
		{
			return false;
		}
		
		if (currentCollar > -1 && !StuffSingleton.Instance.collars[currentCollar].prefsParams.unlocked)
		{
			return false;
		}
		
		if (currentGlasses > -1 && !StuffSingleton.Instance.glasses[currentGlasses].prefsParams.unlocked)
		{
			return false;
		}
		
		if (!MainCharacters.Instance.characters[CharacterInitialization[currentCharacter].characterNumber].prefsParams.unlocked)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Saves the browsed selection, not the owned one: the character as characterNumber and each
	/// accessory as its index, with -1 for none. Multiplayer goes to game select; single player
	/// continues in playLevel.
	/// </summary>
	public void play()
	{
		if (!checkIfStuffIsAvailable())
		{
			showPlayButton(false);
		}
		
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Character,
			CharacterInitialization[currentCharacter].characterNumber);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat,
			currentHat);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Collar,
			currentCollar);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Glasses,
			currentGlasses);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Shoes,
			currentShoes);

        if (GameState.MultiplayerMode)
        {
            Application.LoadLevel(SceneManager.multiplayerGameSelect);
        }
        else
        {
            playLevel();
        }
	}

    public void playLevel()
    {
        // If the first house level has never been played, it loads regardless of the
        // forced-upgrade state.
        if (!PrefsKeys.getLevelKeyBool(new LevelParams(PrefsKeys.LevelType.House, 0, 0), PrefsKeys.LevelKey.Played))
        {
            Levels.Instance.loadLevel(Levels.Instance.firstLevelParams, true);
        }
        else
        {
            if (forceBuy && GameState.TutorialFromMultiplayer)
            {
                showChooseGameModePopup();
            }
            else
            {
                // Completing the forced first stage clears both force prefs so that the next visit
                // behaves normally, then reloads the active level.
                if (forceBuy)
                {
                    PrefsKeys.setForceingCharacterUpgrade(false);
                    PrefsKeys.setCharacterForceToBuyIndex(-1);

                    Levels.Instance.loadLevel(Levels.Instance.getActiveLevel(), true);
                    return;
                }
                else if (forcedCharacterIndex == 2)
                {
                    // After the second stage the collect flag is set. Players who came from the
                    // multiplayer tutorial pick a game mode instead of going to level selection.
                    PrefsKeys.setCollectLevelLaunchedAfterTimeToUpgrade(true);

                    if (GameState.TutorialFromMultiplayer)
                    {
                        showChooseGameModePopup();
                        
                        return;
                    }
                }

                Application.LoadLevel(SceneManager.chooseLevel);
            }
        }
    }

	/// <summary>
	/// Toggles photo mode. Entering it only hides the play button. Leaving it runs every show
	/// method again to rebuild buttons, price and name, with the character last so its name wins.
	/// </summary>
	public void photoTouched()
	{
		photoMode = !photoMode;
		
        customizationGUI.showPhotoMode(photoMode);
		
        if (!photoMode)
		{
			showHat(currentHat);
			showShoes(currentShoes);
			showCollar(currentCollar);
            showGlasses(currentGlasses);
            showCharacter(currentCharacter);
		} else
		{
			showPlayButton(false);
		}
	}
    
	/// <summary>
	/// Reports the click with the current scene name, then shares a screenshot with a localized
	/// title and the platform game link.
	/// </summary>
	public void takePhoto()
	{
        AnalyticsController.reportTwitterShareClicked(Application.loadedLevelName);
        ShareController.Instance.nativeShareScreenshot(Localization.Get("twitter title"), GlobalURLs.getGameLinkWithPlatform());
	}

    IEnumerator showLoading(float time)
    {
        yield return new WaitForSeconds(time);
        InfoFeedback.Instance.checkInternetConnection();
    }
	
	public void openShop()
	{
        showInapps();
	}

	/// <summary>
	/// Opening the shop hides the photo and play buttons and parks every character model;
	/// accessories parented to the model's grips go with it.
	/// </summary>
	public void showInapps()
	{
        customizationGUI.showInApps(true);

        customizationGUI.showPhotoButton(false);

        showPlayButton(false);

        hideCharacter();
	}
	
	/// <summary>
	/// Shows everything again with the active tab's item last, because each show call overwrites
	/// the display name and the tab's own show call restores its price and buttons.
	/// </summary>
	public void closeShop()
	{
		customizationGUI.showInApps(false);
		
		if (chooseHat)
		{
			showShoes(currentShoes);
			showCollar(currentCollar);
			showGlasses(currentGlasses);
			showCharacter(currentCharacter);
            showHat(currentHat);
        }
		else if (chooseCollar)
		{
			showHat(currentHat);
			showShoes(currentShoes);
			showGlasses(currentGlasses);
			showCharacter(currentCharacter);
			showCollar(currentCollar);
		}
		else if (chooseGlasses)
		{
			showHat(currentHat);
			showShoes(currentShoes);
			showCollar(currentCollar);
			showCharacter(currentCharacter);
			showGlasses(currentGlasses);
		}
		else if (chooseShoes)
		{
			showHat(currentHat);
			showCollar(currentCollar);
			showGlasses(currentGlasses);
			showCharacter(currentCharacter);
			showShoes(currentShoes);
		}
		else
		{
			showHat(currentHat);
			showShoes(currentShoes);
			showCollar(currentCollar);
			showGlasses(currentGlasses);
			showCharacter(currentCharacter);
		}
    }

    /// <summary>
    /// Parks every character model but leaves LockedCharacter where it is.
    /// </summary>
    private void hideCharacter()
    {
        int numCharacters = CharacterInitialization.Count;
        Vector3 hidePosition = new Vector3(0f, HIDE_POSITION_Y, 0f);
        for (int i = 0; i < numCharacters; i++) {
            CharacterInitialization[i].transform.localPosition = hidePosition;
        }
    }


	/// <summary>
	/// Clears all four accessory slots in both current and owned, so tab switches, play and
	/// backToMenu keep the bare look; the show calls with -1 park every accessory.
	/// </summary>
	public void takeEverythingOff()
	{
		currentHat = -1;
		currentGlasses = -1;
        currentCollar = -1;

        ownedHat = -1;
        ownedGlasses = -1;
        ownedCollar = -1;

		currentShoes = -1;
		ownedShoes = -1;
		showShoes(-1);
		showHat(-1);
		showGlasses(-1);
        showCollar(-1);
    }

    /// <summary>
    /// Posts a screenshot with the localized page, title and description and the promo link; the
    /// outcome comes back through one of the four callbacks below.
    /// </summary>
    public void facebookShare()
    {
        AnalyticsController.reportFacebookShareClicked(Application.loadedLevelName);
        SocialControllerPro.Instance.postFBScreenShot(Localization.Get(GlobalURLs.FACEBOOK_PAGE),
            Localization.Get("facebook title"), Localization.Get("facebook description"),
            GlobalURLs.PROMO_SCREEN_LINK, false	);
    }

    /// <summary>
    /// Each outcome shows its own GUI message, hides the photo and share buttons and parks the
    /// characters; closeSocialPopup brings the scene back.
    /// </summary>
    public void authorizationFailed() { customizationGUI.authorizationFailed();  customizationGUI.showPhotoButton(false); customizationGUI.showFacebookShareButton(false); hideCharacter(); }

    public void postSuccess() {
        AnalyticsController.reportFacebookShareSuccess(Application.loadedLevelName);
        customizationGUI.postSuccess();  customizationGUI.showPhotoButton(false); customizationGUI.showFacebookShareButton(false); hideCharacter();
    }

    public void postCanceled() { customizationGUI.postCanceled();  customizationGUI.showPhotoButton(false); customizationGUI.showFacebookShareButton(false); hideCharacter(); }

    public void postFailed() { customizationGUI.postFailed(); customizationGUI.showPhotoButton(false); customizationGUI.showFacebookShareButton(false); hideCharacter(); }

    /// <summary>
    /// Leaves photo mode and shows the hat, collar and character again; the character goes last so
    /// that its name, price and buttons are restored.
    /// </summary>
    public void closeSocialPopup()
    {
        customizationGUI.showPhotoMode(false);
        photoMode = false;
        customizationGUI.hideSocialInfoPopup();
        
        // vratenie na povodny kat
        showHat(currentHat);
		showCollar(currentCollar);
		showCharacter(currentCharacter);
    }

    /// <summary>
    /// Saves the owned selection rather than the browsed one, so previewing a locked item and
    /// leaving does not keep it; ownedCharacter is a list position and is converted to
    /// characterNumber.
    /// </summary>
    public void backToMenu()
    {
        PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Character,
			CharacterInitialization[ownedCharacter].characterNumber);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat,
			ownedHat);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Collar,
			ownedCollar);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Glasses,
			ownedGlasses);
		
        Application.LoadLevel(SceneManager.mainMenu);
    }

    private void setCharacterStats(CharacterData charData)
    {
        characterStats.setStatsFromCharacter(charData);
    }

    private void showWouldYouLikeToBuyPopup()
    {
        customizationGUI.showWouldYouLikeToBuyPopup(true);
    }

    private void hideWouldYouLikeToBuyPopup()
    {
        customizationGUI.showWouldYouLikeToBuyPopup(false);
    }

    /// <summary>
    /// Confirmation path: tapping the model opens the popup through CatModelPressed, and choosing
    /// yes buys whatever the active tab is showing.
    /// </summary>
    public void BuyCatYesPressed()
    {
        hideWouldYouLikeToBuyPopup();
        buyCurrentItem();
    }

    public void BuyCatNoPressed()
    {
        hideWouldYouLikeToBuyPopup();
    }

    private void showCatButton(bool show)
    {
        customizationGUI.showCatButton(show);
    }

    public void CatModelPressed()
    {
        showWouldYouLikeToBuyPopup();
    }

    /// <summary>
    /// Single-player choice from the mode popup, following the same stage rules as playLevel: stage
    /// 1 clears the force prefs and reloads the active level, and stage 2 sets the collect flag
    /// before level selection opens.
    /// </summary>
    public void chooseGameModeSinglePlayerPressed()
    {
        if (forceBuy)
        {
            PrefsKeys.setForceingCharacterUpgrade(false);
            PrefsKeys.setCharacterForceToBuyIndex(-1);

            Levels.Instance.loadLevel(Levels.Instance.getActiveLevel(), true);
            return;
        }
        else
        {
            if (forcedCharacterIndex == 2)
            {
                PrefsKeys.setCollectLevelLaunchedAfterTimeToUpgrade(true);
            }
        }

        Application.LoadLevel(SceneManager.chooseLevel);
    }

    public void chooseGameModeMultiplayerPressed()
    {
        // Marks the upgrade flow as finished, connects through Photon with CloudRegionCode.none,
        // and switches the game to multiplayer before loading game select.
        PrefsKeys.setCollectLevelLaunchedAfterTimeToUpgrade(true);
        PrefsKeys.setForceingCharacterUpgrade(false);

        NetworkConnector.Instance.Connect(CloudRegionCode.none);
        GameState.MultiplayerMode = true;
        Application.LoadLevel(SceneManager.multiplayerGameSelect);
        
    }

    private void showChooseGameModePopup()
    {
        customizationGUI.showChooseGameModePopup(true);
    }
}
