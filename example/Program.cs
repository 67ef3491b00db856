using System;

/// <summary>
/// The start. Unity is the host of these scripts; this does its part and no more: it builds the
/// scene named on the command line (CatCustomization when none is), starts it, then reads lines from
/// standard input and prints what the screen shows after each. See Stage for what a line can say.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Stage stage = new Stage();
		stage.Open(args.Length > 0 ? args[0] : SceneManager.catCustomization);
		Console.WriteLine(stage.Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			Console.WriteLine("> " + line);
			try
			{
				stage.Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("! " + e.GetType().Name + ": " + e.Message);
			}
			Console.WriteLine(stage.Screen());
		}
		return 0;
	}
}
