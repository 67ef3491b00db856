// Stand-in for Photon, the outside multiplayer service: there is no game server; a connection
// request is recorded and goes no further.
using System.Collections.Generic;
using UnityEngine;

namespace ExitGames.Client.Photon
{
	public enum CloudRegionCode
	{
		none
	}

	public static class PhotonNetwork
	{
		public static readonly List<string> connectRequests = new List<string>();

		public static void ConnectToRegion(CloudRegionCode region, string gameVersion)
		{
			connectRequests.Add(region + " " + gameVersion);
			Debug.Log("Photon connect " + region + " " + gameVersion);
		}
	}
}
