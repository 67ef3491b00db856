using UnityEngine;

/// <summary>
/// Get or set information about in app values by selecting type of inapp. For example InAppValues.getKey(InAppValues.InAppType.InApp_1);
/// </summary>
public static class InAppValues
{
    #region INAPP_1
    /// <summary>
    /// The InApp 1 key
    /// </summary>
    public const string InApp_1_Key = "mixed_pack_2_dog";
    /// <summary>
    /// Keys must match the strings InAppController passes to addResources and
    /// InAppAndroid.purchase, or every lookup below falls to its default. Keys, names and costs are
    /// const; gem and gold counts are mutable statics.
    /// </summary>
    public const string InApp_1_Name = "starter pack";
    /// <summary>
    /// Costs are the values saveUnverifiedInApp stores as the last purchase value, adds to the
    /// running total and reports.
    /// </summary>
    public const float InApp_1_Cost = 1.99f;
    /// <summary>
    /// The inapp 1 gems
    /// </summary>
    public static int InApp_1_Gems = 15;
    /// <summary>
    /// The inapp 1 gold
    /// </summary>
    public static int InApp_1_Gold = 8000;
    #endregion

    #region INAPP_2
    /// <summary>
    /// The InApp 2 key
    /// </summary>
    public const string InApp_2_Key = "gem_pack_5_dog";
    /// <summary>
    /// The name of the InApp.
    /// </summary>
    public const string InApp_2_Name = "Small box of gems";
    /// <summary>
    /// InApp_2_Gold below has no initializer, so it is 0, and InAppData hides the gold box for this
    /// pack.
    /// </summary>
    public const float InApp_2_Cost = 4.99f;
    /// <summary>
    /// The inapp 2 gems
    /// </summary>
    public static int InApp_2_Gems = 75;
    /// <summary>
    /// The inapp 2 gold
    /// </summary>
    public static int InApp_2_Gold;
    #endregion

    #region INAPP_3
    /// <summary>
    /// The InApp 3 key
    /// </summary>
    public const string InApp_3_Key = "gold_pack_10_dog";
    /// <summary>
    /// InApp_3_Gems is 0 by default, so this pack shows gold only.
    /// </summary>
    public const string InApp_3_Name = "Bowl of gold";
    public const float InApp_3_Cost = 9.99f;
    /// <summary>
    /// The inapp 3 gems
    /// </summary>
    public static int InApp_3_Gems;
    /// <summary>
    /// The inapp 3 gold
    /// </summary>
    public static int InApp_3_Gold = 75000;
    #endregion

    #region INAPP_4
    /// <summary>
    /// The InApp 4 key
    /// </summary>
    public const string InApp_4_Key = "gem_pack_10_dog";
    /// <summary>
    /// InApp_4_Gold is 0 by default, so this pack shows gems only.
    /// </summary>
    public const string InApp_4_Name = "Bowl of gems";
    public const float InApp_4_Cost = 9.99f;
    /// <summary>
    /// The inapp 4 gems
    /// </summary>
    public static int InApp_4_Gems = 165;
    /// <summary>
    /// The inapp 4 gold
    /// </summary>
    public static int InApp_4_Gold;
    #endregion

    #region INAPP_5
    /// <summary>
    /// The InApp 5 key
    /// </summary>
    public const string InApp_5_Key = "gem_pack_20_dog";
    /// <summary>
    /// InApp_5_Gold is 0 by default, so this pack shows gems only.
    /// </summary>
    public const string InApp_5_Name = "Box of gems";
    public const float InApp_5_Cost = 19.99f;
    /// <summary>
    /// The inapp 5 gems
    /// </summary>
    public static int InApp_5_Gems = 370;
    /// <summary>
    /// The inapp 5 gold
    /// </summary>
    public static int InApp_5_Gold;
    #endregion

    #region INAPP_6
    /// <summary>
    /// The InApp 6 key
    /// </summary>
    public const string InApp_6_Key = "mixed_pack_50_dog";
    public const string InApp_6_Name = "Bill Doggs";
    public const float InApp_6_Cost = 49.99f;
    /// <summary>
    /// The inapp 6 gems
    /// </summary>
    public static int InApp_6_Gems = 1000;
    /// <summary>
    /// The inapp 6 gold
    /// </summary>
    public static int InApp_6_Gold = 50000;
    #endregion

    #region INAPP_7
    /// <summary>
    /// The InApp 7 key
    /// </summary>
    public const string InApp_7_Key = "mixed_pack_100_dog";
    public const string InApp_7_Name = "Dog of wall street";
    public const float InApp_7_Cost = 99.99f;
    /// <summary>
    /// The inapp 7 gems
    /// </summary>
    public static int InApp_7_Gems = 2200;
    /// <summary>
    /// The inapp 7 gold
    /// </summary>
    public static int InApp_7_Gold = 150000;
    #endregion

    /// <summary>
    /// Inapp options. Select this with UnityEditor.
    /// </summary>
    public enum InAppType
    {
        /// <summary>
        /// Unity stores an enum field set in the editor as its numeric value. Reordering or
        /// inserting members here changes which pack each InAppData shows.
        /// </summary>
        InApp_1,
        InApp_2,
        InApp_3,
        InApp_4,
        InApp_5,
        InApp_6,
        InApp_7
    }

    /// <summary>
    /// Gets the key.
    /// </summary>
    /// <returns>The key.</returns>
    /// <param name="type">Type.</param>
    public static string getKey(InAppType type)
    {
        // The enum and string overloads of each lookup list the same seven packs and must be kept
        // in step by hand.
        switch (type)
        {
            case InAppType.InApp_1:
                return InApp_1_Key;
            case InAppType.InApp_2:
                return InApp_2_Key;
            case InAppType.InApp_3:
                return InApp_3_Key;
            case InAppType.InApp_4:
                return InApp_4_Key;
            case InAppType.InApp_5:
                return InApp_5_Key;
            case InAppType.InApp_6:
                return InApp_6_Key;
            case InAppType.InApp_7:
                return InApp_7_Key;

            // A value outside the enum, for example from a cast, logs an error and returns an
            // empty key.
            default:
                LogError();
                return string.Empty;
        }
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <returns>The name.</returns>
    /// <param name="type">Type.</param>
    public static string getName(InAppType type)
    {
        switch (type)
        {
            case InAppType.InApp_1:
                // Pack 1 is localized with the literal key "Starter pack", not InApp_1_Name, which
                // differs in case.
                return Localization.Get("Starter pack");
            case InAppType.InApp_2:
                return Localization.Get(InApp_2_Name);
            case InAppType.InApp_3:
                return Localization.Get(InApp_3_Name);
            case InAppType.InApp_4:
                return Localization.Get(InApp_4_Name);
            case InAppType.InApp_5:
                return Localization.Get(InApp_5_Name);
            case InAppType.InApp_6:
                return Localization.Get(InApp_6_Name);
            case InAppType.InApp_7:
                return Localization.Get(InApp_7_Name);

            default:
                LogError();
                return string.Empty;
        }
    }
    /// <summary>
    /// Gets the name of the inapp.
    /// </summary>
    /// <returns>The name.</returns>
    /// <param name="product_id">Product_id.</param>
    public static string getName(string product_id)
    {
        // A string switch needs constant cases, which is why the keys are const. Matching is exact
        // and case-sensitive, and null falls to default.
        switch (product_id)
        {
            case (InApp_1_Key):
                return Localization.Get("Starter pack");
            case (InApp_2_Key):
                return Localization.Get(InApp_2_Name);
            case (InApp_3_Key):
                return Localization.Get(InApp_3_Name);
            case (InApp_4_Key):
                return Localization.Get(InApp_4_Name);
            case (InApp_5_Key):
                return Localization.Get(InApp_5_Name);
            case (InApp_6_Key):
                return Localization.Get(InApp_6_Name);
            case (InApp_7_Key):
                return Localization.Get(InApp_7_Name);

            default:
                LogError();
                return string.Empty;
        }
    }

    /// <summary>
    /// Gets the cost.
    /// </summary>
    /// <returns>The cost.</returns>
    /// <param name="type">Type.</param>
    public static float getCost(InAppType type)
    {
        switch (type)
        {
            case InAppType.InApp_1:
                return InApp_1_Cost;
            case InAppType.InApp_2:
                return InApp_2_Cost;
            case InAppType.InApp_3:
                return InApp_3_Cost;
            case InAppType.InApp_4:
                return InApp_4_Cost;
            case InAppType.InApp_5:
                return InApp_5_Cost;
            case InAppType.InApp_6:
                return InApp_6_Cost;
            case InAppType.InApp_7:
                return InApp_7_Cost;

            default:
                LogError();
                // An unknown pack returns 0, so callers record a zero cost instead of failing.
                return 0;
        }
    }

    /// <summary>
    /// Gets the cost.
    /// </summary>
    /// <returns>The cost.</returns>
    /// <param name="product_id">Product_id.</param>
    public static float getCost(string product_id)
    {
        switch (product_id)
        {
            case (InApp_1_Key):
                return InApp_1_Cost;
            case (InApp_2_Key):
                return InApp_2_Cost;
            case (InApp_3_Key):
                return InApp_3_Cost;
            case (InApp_4_Key):
                return InApp_4_Cost;
            case (InApp_5_Key):
                return InApp_5_Cost;
            case (InApp_6_Key):
                return InApp_6_Cost;
            case (InApp_7_Key):
                return InApp_7_Cost;
            default:
                LogError();
                return 0;
        }
    }

    /// <summary>
    /// Gets the gems of InApp.
    /// </summary>
    /// <returns>The gems.</returns>
    /// <param name="type">Type.</param>
    public static int getGems(InAppType type)
    {
        switch (type)
        {
            case InAppType.InApp_1:
                return InApp_1_Gems;
            case InAppType.InApp_2:
                return InApp_2_Gems;
            case InAppType.InApp_3:
                return InApp_3_Gems;
            case InAppType.InApp_4:
                return InApp_4_Gems;
            case InAppType.InApp_5:
                return InApp_5_Gems;
            case InAppType.InApp_6:
                return InApp_6_Gems;
            case InAppType.InApp_7:
                return InApp_7_Gems;

            default:
                LogError();
                // 0 for an unknown pack. InAppData reads 0 as no gems and hides that box.
                return 0;
        }
    }
    /// <summary>
    /// Gets the gold of InApp.
    /// </summary>
    /// <returns>The gold.</returns>
    /// <param name="type">Type.</param>
    public static int getGold(InAppType type)
    {
        switch (type)
        {
            case InAppType.InApp_1:
                return InApp_1_Gold;
            case InAppType.InApp_2:
                return InApp_2_Gold;
            case InAppType.InApp_3:
                return InApp_3_Gold;
            case InAppType.InApp_4:
                return InApp_4_Gold;
            case InAppType.InApp_5:
                return InApp_5_Gold;
            case InAppType.InApp_6:
                return InApp_6_Gold;
            case InAppType.InApp_7:
                return InApp_7_Gold;

            default:
                LogError();
                // 0 for an unknown pack. InAppData reads 0 as no gold and hides that box.
                return 0;
        }
    }

    /// <summary>
    /// Gets the gems.
    /// </summary>
    /// <returns>The gems.</returns>
    /// <param name="product_id">Product_id.</param>
    public static int getGems(string product_id)
    {
        switch (product_id)
        {
            case (InApp_1_Key):
                return InApp_1_Gems;
            case (InApp_2_Key):
                return InApp_2_Gems;
            case (InApp_3_Key):
                return InApp_3_Gems;
            case (InApp_4_Key):
                return InApp_4_Gems;
            case (InApp_5_Key):
                return InApp_5_Gems;
            case (InApp_6_Key):
                return InApp_6_Gems;
            case (InApp_7_Key):
                return InApp_7_Gems;
            default:
                LogError();
                return 0;
        }
    }

    /// <summary>
    /// Gets the gold.
    /// </summary>
    /// <returns>The gold.</returns>
    /// <param name="product_id">Product_id.</param>
    public static int getGold(string product_id)
    {
        switch (product_id)
        {
            case (InApp_1_Key):
                return InApp_1_Gold;
            case (InApp_2_Key):
                return InApp_2_Gold;
            case (InApp_3_Key):
                return InApp_3_Gold;
            case (InApp_4_Key):
                return InApp_4_Gold;
            case (InApp_5_Key):
                return InApp_5_Gold;
            case (InApp_6_Key):
                return InApp_6_Gold;
            case (InApp_7_Key):
                return InApp_7_Gold;
            default:
                LogError();
                return 0;
        }
    }

    /// <summary>
    /// Creates a console message about an error.
    /// </summary>
    static void LogError()
    {
        // The enum and product-id overloads share this one message, so the log does not say which
        // lookup failed or with what value.
        Debug.LogError("InAppValues, InAppType doesn't exist");
    }
}
