/// <summary>
/// The game's own ads between screens; a scene can turn them off for itself.
/// </summary>
public class InHouseAdController : MonoSingleton<InHouseAdController>
{
	public bool adsDisabledInThisScene;

	public static InHouseAdController Instance
	{
		get { return instance; }
	}

	public void disableShowingAdsInThisScene()
	{
		adsDisabledInThisScene = true;
	}
}
