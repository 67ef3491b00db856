/*
 * Holds the attribute names stored in the cloud for launch and version tracking, ads, quality, A/B
 * test variant and platform. The fields are static, so callers read them without an instance of
 * this component.
 */
using UnityEngine;

public class CloudAttributeKeys : MonoBehaviour
{
	public static string firstLaunch = "firstLaunch";

	public static string lastVersion = "lastVersion";

	public static string currentVersion = "currentVersion";

	public static string firstVersion = "firstVersion";

	public static string adsEnabled = "adsEnabled";

	public static string quality = "quality";

	public static string defaultQuality = "defaultQuality";

	public static string isHacker = "isHacker";

	public static string abtest_name = "abtestVariantName";

	public static string abtest_active = "abtestActive";

	public static string abtest_id = "abtestID";

	public static string abtest_dimension = "abtestDimension";

	public static string registrationOS = "registrationOS";

	public static string currentOS = "currentOS";

	public static string lastPhotonRegion = "lastPhotonRegion";
}
