// The stand-ins' own handle for tests: puts every stand-in back as at the start of a run.
using UnityEngine;

public static class StandIns
{
	public static void Reset()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		Time.time = 0f;
		Time.timeScale = 1f;
		Random.InitState(0);
		Application.loadedLevelName = "";
		Application.levelRequests.Clear();
		Debug.messages.Clear();
		GameAnalyticsSDK.GameAnalytics.events.Clear();
		AndroidActivity.calls.Clear();
		AndroidActivity.rewardedAdWatched = false;
		AndroidStore.calls.Clear();
		AndroidStore.purchasesPaid = false;
		FB.answer = FBResult.AuthorizationFailed;
		FB.posts.Clear();
		NativeShare.shared.Clear();
		CloudSave.saved.Clear();
		Social.reported.Clear();
		ExitGames.Client.Photon.PhotonNetwork.connectRequests.Clear();
	}
}
