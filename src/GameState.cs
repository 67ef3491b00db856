/// <summary>
/// The state of the game that outlives a scene: the mode chosen and whether play is paused.
/// </summary>
public class GameState
{
	public static readonly GameState Instance = new GameState();

	public static bool MultiplayerMode;

	/// <summary>
	/// Set when the tutorial was reached from multiplayer, so play offers the choice of mode.
	/// </summary>
	public static bool TutorialFromMultiplayer;

	public bool pausedGame;
}
