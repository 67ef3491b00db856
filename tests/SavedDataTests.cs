/*
 * Checks values saved through PrefsKeysMain, SimpleCrypt and PlayerPrefs: granted gold that
 * outlasts a scene reload, values read back after encoding, when gold and gems are clamped,
 * per-category spending totals and the record sent to cloud save.
 */
using UnityEngine;
using Xunit;

public class SavedDataTests : GameTest
{
	[Fact]
	public void GrantedMoneyShowsOnTheNextFrameAndOutlivesTheScene()
	{
		open(SceneManager.catCustomization);
		// Setting the amount and then the flag grants 1200 gold, and a reload keeps it.
		stage.Run("set GiveGoldBitch 1200");
		stage.Run("set GiveMeMoneyBitch true");
		Assert.Equal(1200, PrefsKeysMain.getGold());
		stage.Run("Application.LoadLevel CatCustomization");
		Assert.Equal(1200, PrefsKeysMain.getGold());
	}

	[Fact]
	public void ValuesRoundTripInAnEncodedForm()
	{
		// Setting -7 stores 0, while adding -7 to 0 gives -7, so only the setter clamps.
		PrefsKeysMain.setGems(-7);
		Assert.Equal(0, PrefsKeysMain.getGems());
		PrefsKeysMain.addGems(-7);
		Assert.Equal(-7, PrefsKeysMain.getGems());
		PrefsKeysMain.setLastInappValue(9.99f);
		Assert.Equal(9.99f, PrefsKeysMain.getLastInappValue(0f));
		PrefsKeysMain.setFirstSpecialOfferTime(5000000000L);
		Assert.Equal(5000000000L, PrefsKeysMain.getFirstSpecialOfferTime(0));
		SimpleCrypt.SetString("name", "巴迪");
		Assert.Equal("巴迪", SimpleCrypt.GetString("name"));
		SimpleCrypt.SetString("empty", "");
		// An empty string reads back as empty, not as the default passed to GetString.
		Assert.Equal("", SimpleCrypt.GetString("empty", "default"));

		// The raw PlayerPrefs strings do not hold the plain values.
		Assert.NotEqual("-7", PlayerPrefs.GetString(PrefsKeysMain.gems));
		Assert.DoesNotContain("5000000000", PlayerPrefs.GetString(PrefsKeysMain.inappSpecialOfferFirstTimeShown));
	}

	[Fact]
	public void GoldIsClampedOnlyWhenSet()
	{
		// addGold takes 30 to -20, setGold(-5) gives 0, and addGoldPositive with -50 leaves 0
		// unchanged.
		PrefsKeysMain.setGold(30);
		PrefsKeysMain.addGold(-50);
		Assert.Equal(-20, PrefsKeysMain.getGold());
		PrefsKeysMain.setGold(-5);
		Assert.Equal(0, PrefsKeysMain.getGold());
		PrefsKeysMain.addGoldPositive(-50);
		Assert.Equal(0, PrefsKeysMain.getGold());
	}

	[Fact]
	public void SpentTotalsAddUpPerCategory()
	{
		// 100 + 50 under Hat plus 20 with no category gives 170 in total and 150 for Hat. None
		// stays 0, so the uncategorised 20 is not counted under None.
		PrefsKeysMain.addTotalGoldSpent(100, PrefsKeysMain.PurchaseCategory.Hat);
		PrefsKeysMain.addTotalGoldSpent(50, PrefsKeysMain.PurchaseCategory.Hat);
		PrefsKeysMain.addTotalGoldSpent(20);
		Assert.Equal(170, PrefsKeysMain.getTotalGoldSpent());
		Assert.Equal(150, PrefsKeysMain.getTotalGoldSpentDetailed(PrefsKeysMain.PurchaseCategory.Hat));
		Assert.Equal(0, PrefsKeysMain.getTotalGoldSpentDetailed(PrefsKeysMain.PurchaseCategory.None));
	}

	[Fact]
	public void CloudRecordKeepsValuesUnderTheirCloudNames()
	{
		// The cloud record stores ads under CloudAttributeKeys.adsEnabled and quality under the
		// plain key quality, and saving leaves the local ads setting as it was.
		PrefsKeysMain.setAdsEnabled(true);
		PrefsKeysMain.setQuality(3);
		CloudPrefsManager.Instance.stuffBought();
		Assert.Equal(true, CloudSave.saved[0][CloudAttributeKeys.adsEnabled]);
		Assert.Equal(3, CloudSave.saved[0]["quality"]);
		Assert.True(PrefsKeysMain.getAdsEnabled());
	}
}
