/*
 * Checks that togglePause calls pauseGame while GameState says the game is running and resumeGame
 * once it is paused, judged by the last warning logged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameflowTests : GameTest
{
	[Fact]
	public void TogglePauseResumesOnlyAPausedGame()
	{
		open("House0");
		stage.Run("togglePause");
		Assert.StartsWith("Warning: GameflowController.pauseGame()", UnityEngine.Debug.messages.Last());

		GameState.Instance.pausedGame = true;
		stage.Run("togglePause");
		Assert.StartsWith("Warning: GameflowController. resumeGame()", UnityEngine.Debug.messages.Last());
	}
}
