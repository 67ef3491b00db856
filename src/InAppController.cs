/*
 * Drives Android in-app purchases and credits their rewards. Start registers seven product IDs
 * with CallAndroidHelper, each tied to an action that credits one InAppValues product key, then
 * initialises InAppAndroid and keeps the gem and gold labels refreshed. Each InApp_N button clears
 * the special-offer flag, sends a request through CallAndroidHelper whose callback fetches the
 * matching registered product, and shows a loading bar. addResources reads the saved special-offer
 * flag to decide whether the amounts come from stored offer values or from the InAppValues table.
 */
using UnityEngine;



/// <summary>
/// In app controller.
/// </summary>
public class InAppController : MonoBehaviour {


    /// <summary>
    /// Optional labels: refreshResources skips whichever one is unassigned.
    /// </summary>
    [SerializeField]
    public UILabel Gems;
    [SerializeField]
    public UILabel Gold;


	void Start() {
		initStores();
        // InvokeRepeating finds refreshResources by name, so renaming the method stops the
        // polling. The first run is after 1 second, and it repeats every 0.3 seconds.
        InvokeRepeating("refreshResources", 1f, 0.3f);
        // Called directly as well, so the labels show current values before the first scheduled
        // refresh.
        refreshResources();
	}



    /// <summary>
    /// Inits the IAP
    /// </summary>
    public void initStores() {
        UnityEngine.Debug.Log("==mark:initproduct");

        // Each ID maps to one product key, and its action passes that key to addResources. For
        // example, ID 302 credits gold_pack_10_dog, which is 75000 gold and no gems. The InApp_N
        // methods ask for these IDs by string, so both places must change together.
        MonoSingleton<CallAndroidHelper>.instance.AddProuct(new CallAndroidHelper.Product() { ID = "300", action = ()=> { addResources("mixed_pack_2_dog"); } });
        MonoSingleton<CallAndroidHelper>.instance.AddProuct(new CallAndroidHelper.Product() { ID = "301", action = () => { addResources("gem_pack_5_dog"); } });
        MonoSingleton<CallAndroidHelper>.instance.AddProuct(new CallAndroidHelper.Product() { ID = "302", action = () => { addResources("gold_pack_10_dog"); } });
        MonoSingleton<CallAndroidHelper>.instance.AddProuct(new CallAndroidHelper.Product() { ID = "303", action = () => { addResources("gem_pack_10_dog"); } });
        MonoSingleton<CallAndroidHelper>.instance.AddProuct(new CallAndroidHelper.Product() { ID = "304", action = () => { addResources("gem_pack_20_dog"); } });
        MonoSingleton<CallAndroidHelper>.instance.AddProuct(new CallAndroidHelper.Product() { ID = "305", action = () => { addResources("mixed_pack_50_dog"); } });
        MonoSingleton<CallAndroidHelper>.instance.AddProuct(new CallAndroidHelper.Product() { ID = "306", action = () => { addResources("mixed_pack_100_dog"); } });

        // Called after the products are registered. isInited calls this again whenever
        // InAppAndroid still reports that it is not inited.
        InAppAndroid.init();
    }


    /// <summary>
    /// Reads the saved counts on every call, so the labels follow any change written through
    /// PrefsKeysMain.
    /// </summary>
    void refreshResources()
    {
        if (Gems != null)
        {
            int gems = PrefsKeysMain.getGems();
            Gems.text = gems.ToString();
        }
        if (Gold != null)
        {
            int gold = PrefsKeysMain.getGold();
            Gold.text = gold.ToString();
        }
    }

    /// <summary>
    /// Buys the starter pack (15 gems + 8000 gold), called from Inapp popup.
    /// </summary>
    public void InApp_1()
    {
        // Clearing the flag first makes addResources use the InAppValues amounts for this product,
        // not amounts left over from a special offer.
        PrefsKeysMain.setInappSpecialOffer(false);

        // The request is sent with "200". Only when its callback fires is product "300" fetched;
        // that is the ID whose registered action credits mixed_pack_2_dog. The callback's message
        // is ignored.
        MonoSingleton<CallAndroidHelper>.instance.CallAndroid("200", (string msg) => { MonoSingleton<CallAndroidHelper>.instance.GetProDuct("300"); });

        // Shown right after the request is sent, without waiting for the callback.
        loadingBugProtection();
    }



    /// <summary>
    /// Buys 75 gems
    /// </summary>
    public void InApp_2()
    {
        PrefsKeysMain.setInappSpecialOffer(false);

        // Same flow as InApp_1, but with ID 301, which credits gem_pack_5_dog (75 gems).
        MonoSingleton<CallAndroidHelper>.instance.CallAndroid("200", (string msg) => { MonoSingleton<CallAndroidHelper>.instance.GetProDuct("301"); });
        loadingBugProtection();
    }



    /// <summary>
    /// Buys 75 000 Gold
    /// </summary>
    public void InApp_3()
    {
        PrefsKeysMain.setInappSpecialOffer(false);

        // Same flow, with ID 302, which credits 75000 gold.
        MonoSingleton<CallAndroidHelper>.instance.CallAndroid("200", (string msg) => { MonoSingleton<CallAndroidHelper>.instance.GetProDuct("302"); });
        loadingBugProtection();
    }


    /// <summary>
    /// Buys 165 Gems
    /// </summary>
    public void InApp_4()
    {
        PrefsKeysMain.setInappSpecialOffer(false);

        // Same flow, with ID 303, which credits 165 gems.
        MonoSingleton<CallAndroidHelper>.instance.CallAndroid("200", (string msg) => { MonoSingleton<CallAndroidHelper>.instance.GetProDuct("303"); });
        loadingBugProtection();
    }

    /// <summary>
    /// Buys 370 Gems
    /// </summary>
    public void InApp_5()
    {
        PrefsKeysMain.setInappSpecialOffer(false);

        MonoSingleton<CallAndroidHelper>.instance.CallAndroid("200", (string msg) => { MonoSingleton<CallAndroidHelper>.instance.GetProDuct("304"); });
        loadingBugProtection();
    }

    /// <summary>
    /// Buys 1000 Gems + 50 000 Gold
    /// </summary>
    public void InApp_6()
    {
        PrefsKeysMain.setInappSpecialOffer(false);

        // Same flow, with ID 305, which credits 1000 gems and 50000 gold.
        MonoSingleton<CallAndroidHelper>.instance.CallAndroid("200", (string msg) => { MonoSingleton<CallAndroidHelper>.instance.GetProDuct("305"); });
        loadingBugProtection();
    }

    /// <summary>
    /// Buys 2200 Gems + 150 000 Gold
    /// </summary>
    public void InApp_7()
    {
        PrefsKeysMain.setInappSpecialOffer(false);

        MonoSingleton<CallAndroidHelper>.instance.CallAndroid("200", (string msg) => { MonoSingleton<CallAndroidHelper>.instance.GetProDuct("306"); });
        loadingBugProtection();
    }

    /// <summary>
    /// Unlike the InApp_N methods, this stores the offer amounts and sets the flag, so addResources
    /// credits these amounts whatever product key arrives. The purchase goes straight to
    /// InAppAndroid under one of two keys, so the key chooses only the store product, not the
    /// reward. The InApp_N methods clear the flag again.
    /// </summary>
    public static void specialOfferInAppBuy(int gems, int gold, bool isFirstInapp)
    {
        PrefsKeysMain.setInappSpecialOffer(true);
        PrefsKeysMain.setSpecialOfferGems(gems);
        PrefsKeysMain.setSpecialOfferGold(gold);
        if (isFirstInapp)
        {
            InAppAndroid.purchase("mixed_pack_2_dog");
        }
        else
        {
            InAppAndroid.purchase("gem_pack_10_dog");
        }
        loadingBugProtection();
    }

    /// <summary>
    /// In app callback when purchase went through.
    /// </summary>
    /// <param name="product_id">Product id.</param>
    public static void InApp_Bought(string product_id)
    {
        // Statistics are recorded first, then the rewards are credited using the same product key.
        saveUnverifiedInApp(product_id);
        addResources(product_id);
    }



    /// <summary>
    /// Saves the unverified in app.
    /// </summary>
    /// <param name="product_id">Product id.</param>
    public static void saveUnverifiedInApp(string product_id)
    {
        // The count is read before addInapsBought increments it, so only the purchase that finds
        // zero is reported as the first one.
        if (PrefsKeysMain.getInapsBought() == 0)
        {
            AnalyticsController.reportFirstInapp(product_id, false);
        }
        PrefsKeysMain.addInapsBought(1);
        // For gem_pack_10_dog the cost is 9.99, which is stored as the last value and added to the
        // running total. For an unknown key, getCost logs an error and returns 0, so 0 is recorded
        // and reported.
        float cost = InAppValues.getCost(product_id);
        PrefsKeysMain.setLastInappValue(cost);
        PrefsKeysMain.addInapsValue(cost);
        PrefsKeysMain.setPurchaseMadeSinceLastInapp(false);
        // Stores the total play time at the moment of this purchase.
        PrefsKeysMain.setLastInappGameplayTime(PrefsKeysMain.getTotalTimePlayed());
        AnalyticsController.reportInapp(product_id, 1, Application.loadedLevelName, cost);
    }



    /// <summary>
    /// Adds the resources.
    /// </summary>
    /// <param name="product_id">Product id.</param>
    public static void addResources(string product_id)
    {
        // When the flag is set, the saved offer amounts are credited whatever product_id is. When
        // it is clear, product_id is looked up in InAppValues, and an unknown key gives 0 gold and
        // 0 gems along with logged errors.
        if (PrefsKeysMain.getInappSpecialOffer())
        {
            int gold = PrefsKeysMain.getSpecialOfferGold();
            int gems = PrefsKeysMain.getSpecialOfferGems();

            AnalyticsController.reportResourcesReceived("Purchase", product_id, gold, gems);

            // Every credited purchase disables ads, in both branches.
            PrefsKeysMain.setAdsEnabled(false);
            PrefsKeysMain.setGold(PrefsKeysMain.getGold() + gold);
            GeneralStatsCounter.Instance.addTotalGoldBought(gold);
            PrefsKeysMain.setGems(PrefsKeysMain.getGems() + gems);
            GeneralStatsCounter.Instance.addTotalGemsBought(gems);
            
            if (InfoFeedback.Instance != null)
            {
                Debug.Log("ADD RESOURCES: Info feedback instance available");
                InfoFeedback.Instance.showFeedback(Localization.Get("purchase success"), gold, gems);
            }
            else
            {
                Debug.Log("ADD RESOURCES: Info feedback is null");
            }
            // Skipped when no GameplayResources instance exists. The amounts are passed without
            // touching prefs, because the prefs were already updated above.
            if (GameplayResources.Instance != null)
            {
                GameplayResources.Instance.addResourcesWithoutPrefs(gold, gems);
            }
            CloudPrefsManager.Instance.inAppCompleted();
            InfoFeedback.Instance.addFirstInappGift();

            // Marks that an offer purchase was credited. The offer flag itself stays set.
            PrefsKeysMain.setInappSpecialOfferBought(true);
        }
        else
        {
            PrefsKeysMain.setAdsEnabled(false);
            // Every lookup is repeated for each use. For gold_pack_10_dog, each gold call returns
            // 75000 and each gem call returns 0.
            PrefsKeysMain.setGold(PrefsKeysMain.getGold() + InAppValues.getGold(product_id));
            GeneralStatsCounter.Instance.addTotalGoldBought(InAppValues.getGold(product_id));
            PrefsKeysMain.setGems(PrefsKeysMain.getGems() + InAppValues.getGems(product_id));
            GeneralStatsCounter.Instance.addTotalGemsBought(InAppValues.getGems(product_id));
            AnalyticsController.reportResourcesReceived("Purchase", product_id, InAppValues.getGold(product_id), InAppValues.getGems(product_id));
            if (InfoFeedback.Instance != null)
            {
                Debug.Log("ADD RESOURCES: Info feedback instance available");
                InfoFeedback.Instance.showFeedback(Localization.Get("purchase success"), InAppValues.getGold(product_id), InAppValues.getGems(product_id));
            }
            else
            {
                Debug.Log("ADD RESOURCES: Info feedback is null");
            }
            if (GameplayResources.Instance != null)
            {
                GameplayResources.Instance.addResourcesWithoutPrefs(InAppValues.getGold(product_id), InAppValues.getGems(product_id));
            }

            CloudPrefsManager.Instance.inAppCompleted();
        }
    }




    /// <summary>
    /// Checks the internet connection.
    /// </summary>
    /// <param name="receiver">Receiver.</param>
    /// <param name="internetConnectionOnMethod">Internet connection on method.</param>
    /// <param name="internetConnectionOffMethod">Internet connection off method.</param>
    /// <param name="loadingTime">Loading time.</param>
    public static void checkInternetConnectionWithInit(GameObject receiver, string internetConnectionOnMethod, string internetConnectionOffMethod, float loadingTime = 1.0f, string closeFeedbackMethod = "")
    {
        // isInited may start InAppAndroid as a side effect. Both branches register the close
        // receiver first, so closing the feedback notifies the caller.
        if (isInited())
        {
            InfoFeedback.Instance.setReceiverOnFeedbackClose(receiver, closeFeedbackMethod);
            InfoFeedback.Instance.checkInternetConnection(receiver, internetConnectionOnMethod, internetConnectionOffMethod, loadingTime);
            // Consumes inventory after the connection check has been handed to InfoFeedback.
            InAppAndroid.consumeInventory();
        }
        else
        {
            InfoFeedback.Instance.setReceiverOnFeedbackClose(receiver, closeFeedbackMethod);
            // Neither of the caller's on/off methods is called here. Only a failure message with
            // zero rewards is shown.
            InfoFeedback.Instance.showFeedback(Localization.Get("something went wrong"), 0, 0);
        }
    }


    /// <summary>
    /// inAPPIOS_Failed_IOS event.
    /// </summary>
    /// <param name="product_id">Product id.</param>
    public static void InAppIOS_Failed(string product_id)
    {
        // The localized product name is appended with no separator. An unknown key appends an
        // empty string.
        InfoFeedback.Instance.showFeedback(Localization.Get("failed to purchase") + InAppValues.getName(product_id), 0, 0);
    }

    /// <summary>
    /// inAPPIOS_Failed_Android event.
    /// </summary>
    public static void InAppAndroid_Failed()
    {
        InfoFeedback.Instance.showFeedback(Localization.Get("no money was taken from your account"), 0, 0);
    }

    /// <summary>
    /// Determines whether this instance is inited.
    /// </summary>
    /// <returns><c>true</c> if this instance is inited; otherwise, <c>false</c>.</returns>
    public static bool isInited()
    {
        // Makes one initialisation attempt when needed and then returns the state, so false means
        // InAppAndroid still reports not inited after that attempt.
        if (!InAppAndroid.isInited)
        {
            InAppAndroid.init();
        }
        return InAppAndroid.isInited;
    }

    private static void loadingBugProtection()
    {
        // A seven-second loading bar shown by every purchase entry point. It does not wait for the
        // purchase result.
        InfoFeedback.Instance.showLoadingBar(7f);
    }

}






/// <summary>
/// Serializable, so the Unity inspector edits its public Transforms and labels inline.
/// </summary>
[System.Serializable]
public class InAppGUISerialized
{
    public Transform GemContainer;
    /// <summary>
    /// Private, so not serialized. InAppData.Start fills it through the Gems property with the
    /// label found under GemContainer.
    /// </summary>
    UILabel gems;
    public Transform GoldContainer;
    UILabel gold;
    public UILabel Title;
    public UILabel Cost;
    /// <summary>
    /// The property gives InAppData a way to set the runtime-found label, since the backing field
    /// is not serialized.
    /// </summary>
    public UILabel Gems
    {
        set { gems = value; }
        get { return gems; }
    }
    public UILabel Gold
    {
        set { gold = value; }
        get { return gold; }
    }
}
