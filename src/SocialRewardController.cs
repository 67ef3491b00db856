/// <summary>
/// Rewards the shares that went through and were not yet rewarded.
/// </summary>
public static class SocialRewardController
{
	public const int GOLD_PER_SHARE = 250;

	public class socialRewardData
	{
		public bool RewardInGold;

		public int RewardValue;
	}

	/// <summary>
	/// Adds GOLD_PER_SHARE gold for each successful share not yet rewarded and marks them
	/// rewarded; null when there is none.
	/// </summary>
	public static socialRewardData getReward()
	{
		int shares = PrefsKeysMain.getSuccessFBShares() - PrefsKeysMain.getRewardedFBShares()
			+ PrefsKeysMain.getSuccessTwitterShares() - PrefsKeysMain.getRewardedTwitterShares();
		if (shares <= 0)
		{
			return null;
		}
		PrefsKeysMain.setRewardedFBShares(PrefsKeysMain.getSuccessFBShares());
		PrefsKeysMain.setRewardedTwitterShares(PrefsKeysMain.getSuccessTwitterShares());
		socialRewardData reward = new socialRewardData { RewardInGold = true, RewardValue = shares * GOLD_PER_SHARE };
		PrefsKeysMain.addGold(reward.RewardValue);
		PrefsKeysMain.addTotalGoldCollected(reward.RewardValue, PrefsKeysMain.ResourcesSource.SocialReward);
		return reward;
	}
}
