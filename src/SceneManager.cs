/// <summary>
/// The names of the game's scenes.
/// </summary>
public static class SceneManager
{
	public static string mainMenu = "MainMenu";

	public static string catCustomization = "CatCustomization";

	public static string chooseLevel = "ChooseLevel";

	public static string multiplayerGameSelect = "MultiplayerSelection";
}
