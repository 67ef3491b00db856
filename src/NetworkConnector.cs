using ExitGames.Client.Photon;

/// <summary>
/// Connects to the multiplayer service.
/// </summary>
public class NetworkConnector
{
	public static readonly NetworkConnector Instance = new NetworkConnector();

	public const string GAME_VERSION = "1.0";

	/// <summary>
	/// none lets the service pick the best region.
	/// </summary>
	public void Connect(CloudRegionCode region)
	{
		PhotonNetwork.ConnectToRegion(region, GAME_VERSION);
	}
}
