using UnityEngine;
using System.Runtime.CompilerServices;
using PlayerInfoEnums;

/// <summary>
/// Base for scene-specific gameflow controllers. Every hook here only logs a warning, and pauseTime
/// also returns false. A scene that calls a hook it never defines still runs, but nothing happens.
/// </summary>
public class GameflowControllersBase : MonoBehaviour
{

    //The most basic gameflow functions. They don't do anything but if you don't use them and don't create them in your scene specific game flow controller you will get a warning about not created function

    void Start()
    {
        // Unity calls Start once when the component first becomes enabled, so this warning appears
        // once per instance as the scene starts.
        Debug.LogWarning("GamefloController.Start() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should initialize proper GameState and invoke start of the game");
    }
    /// <summary>
    /// Sets the gameObject for all controllers that shold react to new player being set on the scene
    /// </summary>
    public void setPlayerObject(GameObject go)
    {
        Debug.LogWarning("GameflowController.setPlayerObject function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should set active player's object components in proper controllers");
    }
    /// <summary>
    /// This method starts time counting in game.
    /// </summary>
    public void startTimer()
    {
        Debug.LogWarning("GameflowController. startTimer() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should start countdown");
    }


    /// <summary>
    /// Private and never called from this class. A timer that called it every tick would log this
    /// warning on every call.
    /// </summary>
    void countTime()
    {
        Debug.LogWarning("GameflowController. countTime() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should count time down to make time challenges work");
    }


    /// <summary>
    /// Formats seconds as minutes:seconds and drops the fraction. Example: 125.7 gives iMin 2, a
    /// remainder of 5.7 and iSec 5, so the result is "02:05". The "00" format pads but never
    /// truncates, so 6000 seconds gives "100:00".
    /// </summary>
    static string formatTime(float time)
    {
        int iMin = (int)(time) / 60;
        time %= 60;
        int iSec = (int)(time);
        string sFormattedTime = iMin.ToString("00") + ":" + iSec.ToString("00");
        return sFormattedTime;
    }

    /// <summary>
    /// Called when time is over in TIMEATTACK mode or the player failed the level in TIMECHALLENGE mode.
    /// </summary>
    public void TimeOver()
    {
        // One entry point serves two endings: time running out in TIMEATTACK and failure in
        // TIMECHALLENGE. An implementation must tell them apart itself.
        Debug.LogWarning("GameflowController. TimeOver() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should process the end of time challenge");
    }
    /// <summary>
    /// Called when player completes and timechallenge mode to save proper information about chellange being complete, eg. If time challenge is completed it shouldn't reappear after level restart;
    /// </summary>
    public void endTimeChallenge()
    {
        Debug.LogWarning("GameflowController. endTimeChallenge() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should process completion of time challenge to make timeChallengesWork");
    }
    /// <summary>
    /// Toggles game and sets gamestate
    /// </summary>
    public void togglePause()
    {
        // The direction depends only on GameState.Instance.pausedGame. Whatever pauses or resumes
        // must keep that flag current, or the toggle goes the wrong way.
        if (GameState.Instance.pausedGame)
            resumeGame();
        else
            pauseGame();
    }
    /// <summary>
    /// This function pauses the game and sets proper game state
    /// </summary>
    public void pauseGame()
    {
        Debug.LogWarning("GameflowController.pauseGame() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should pause the game and change GameState");
    }
    /// <summary>
    /// Pause time and save proper spent time and countdown time kind of information
    /// </summary>
    /// <returns><c>true</c>, if time was paused, <c>false</c> otherwise.</returns>
    bool pauseTime()
    {
        Debug.LogWarning("GameflowController. pauseTime() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should pause the time and save stats");
        // The stub always reports that time was not paused.
        return false;
    }
    /// <summary>
    /// Hides the hud.
    /// </summary>
    void hideHud()
    {
        Debug.LogWarning("GameflowController.hideHud() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should hide hud");
    }
    /// <summary>
    /// Resumes the game, is used to toggle game state as well.
    /// </summary>
    public void resumeGame()
    {
        Debug.LogWarning("GameflowController. resumeGame() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should resume game, restore time and show proper hud or other GUI stuff");
    }
    /// <summary>
    /// Invokes the scene initialization after the given time.
    /// </summary>
    /// <param name="timeToInitialize">Time to initialize.</param>
    public void invokeInitializationSaved(float timeToInitialize)
    {
        Debug.LogWarning("GameflowController.invokeInitializationSaved() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should invoke scene initialization that changes GameState");
    }
    /// <summary>
    /// Counterpart of invokeInitializationSaved. timeToStartGame is the delay before the start that
    /// actualGameStart performs.
    /// </summary>
    public void invokeGameStart(float timeToStartGame)
    {
        Debug.LogWarning("GameflowController. invokeGameStart() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should invoke game start after specified time");
    }
    /// <summary>
    /// Used with game start invokation makes it so that the game can change gamestate properly and report after player char is initialized.
    /// </summary>
    public void actualGameStart()
    {
        Debug.LogWarning("GameflowController. actualGameStart function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should start the game");
    }
    /// <summary>
    /// Determines all the start objects were properly initialized and player can move.
    /// </summary>
    void actualSceneInitialized()
    {
        Debug.LogWarning("GameflowController. actualSceneInitialized function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should save that the scene has been initialized and allowed movement");
    }
    /// <summary>
    /// Called when time challenge activator is entered
    /// </summary>
    public void timeChallengeActivatorEntered()
    {
        Debug.LogWarning("GameflowController. timeChallengeActivatorEntered function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should process what happend when player enters time challenge trigger");
    }
    /// <summary>
    /// Starts the time count of time challenge
    /// </summary>
    public void startTimeChallengeCount()
    {
        Debug.LogWarning("GameflowController.startTimeChallengeCount function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should start time challenge timer");
    }

    /// <summary>
    /// Used to activate time challenge when player restarts level
    /// </summary>
    /// <param name="timeToActivate">Time to activate.</param>
    public void reactivateTimeChallengeActivator(float timeToActivate)
    {
        Debug.LogWarning("GameflowController.reactivateTimeChallengeActivator() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should be created to make time challenge work");
    }
    /// <summary>
    /// Reactivates the time challenge activator.
    /// </summary>
    public void reactivateTC()
    {
        Debug.LogWarning("GameflowController.reactivateTC() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should reactivate time cahllenge object on the scene");
    }
    /// <summary>
    /// Starts the time challenge.
    /// </summary>
    public void startTimeChallenge()
    {
        Debug.LogWarning("GameflowController.startTimeChallenge() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should startTimeChallenge");
    }
    /// <summary>
    /// Sends the empty labels after the countdown to hide them.
    /// </summary>
    void sendEmptyStringsAfterCountdown()
    {
        Debug.LogWarning("GameflowController.sendEmptyStringsAfterCountdown() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should sent empty string after countdown to hide label");
    }
    /// <summary>
    /// Activates and deactivates interaction.
    /// </summary>
    public void toggleInteraction()
    {
        Debug.LogWarning("GameflowController. toggleInteraction function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should be used to activate and desactivate interaction");
    }
    /// <summary>
    /// Shows the info popup.
    /// </summary>
    /// <param name="closeType">Close type.</param>
    /// <param name="text">Text.</param>
    /// <param name="picture">Picture.</param>
    public void showInfoPopup(PopupInfo.infoPopupCloseType closeType, string text, PopupInfo.infoPopupPictureType picture, int priority = 50)
    {
        // priority is 50 when a caller omits it. closeType and picture pick the popup's close
        // behaviour and image from PopupInfo's enums.
        Debug.LogWarning("GameflowController. showInfoPopup function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It shouldshow info popup");
    }

}
