using System.Collections.Generic;

/// <summary>
/// The player's record for cloud save: each setter keeps its value under the CloudAttributeKeys
/// name, and a completed in-app or a bought item sends the whole record.
/// </summary>
public class CloudPrefsManager
{
	private static CloudPrefsManager instance;

	public static CloudPrefsManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new CloudPrefsManager();
			}
			return instance;
		}
	}

	public readonly Dictionary<string, object> record = new Dictionary<string, object>();

	public void setFirstLaunch(bool isFirst) { record[CloudAttributeKeys.firstLaunch] = isFirst; }

	public void setAdsEnabled(bool isEnabled) { record[CloudAttributeKeys.adsEnabled] = isEnabled; }

	public void setLastVersion(int version) { record[CloudAttributeKeys.lastVersion] = version; }

	public void setCurrentVersion(int version) { record[CloudAttributeKeys.currentVersion] = version; }

	public void setFirstVersion(int version) { record[CloudAttributeKeys.firstVersion] = version; }

	public void setDefaultQuality(int quality) { record[CloudAttributeKeys.defaultQuality] = quality; }

	public void setQuality(int quality) { record[CloudAttributeKeys.quality] = quality; }

	public void inAppCompleted() { CloudSave.Save(record); }

	public void stuffBought() { CloudSave.Save(record); }
}
