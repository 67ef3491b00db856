/// <summary>
/// Holds the field names used for A/B test entries.
/// </summary>
public class CloudABTestKeys
{
	public static string isActive = "isActive";

	public static string id = "id";

	public static string variant = "variant";

	public static string dimension = "dimension";
}
