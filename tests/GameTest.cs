using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh run: stand-ins reset, nothing saved, the game's own state as
/// at launch. open builds a scene with the start's own scene code.
/// </summary>
public abstract class GameTest
{
	protected readonly Stage stage = new Stage();

	protected GameTest()
	{
		StandIns.Reset();
		GameState.MultiplayerMode = false;
		GameState.TutorialFromMultiplayer = false;
		GameState.Instance.pausedGame = false;
		CloudPrefsManager.Instance.record.Clear();
		InAppAndroid.isInited = false;
		Levels.Instance.timeChallenge = false;
	}

	protected void open(string sceneName)
	{
		stage.Open(sceneName);
	}

	protected static string lastEvent(string prefix)
	{
		return GameAnalyticsSDK.GameAnalytics.events.LastOrDefault(e => e.StartsWith(prefix));
	}
}
