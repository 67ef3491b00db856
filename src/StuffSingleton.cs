using System.Collections.Generic;

/// <summary>
/// The catalogue of accessories: hats, collars, glasses and shoes. None is owned at the start; a
/// hidden one is passed over by the dressing room's arrows. The models and their centre points are
/// set on the entries by the scene.
/// </summary>
public class StuffSingleton
{
	public static readonly StuffSingleton Instance = new StuffSingleton();

	public List<StuffData> hats = new List<StuffData>
	{
		stuff("Cap", 100, 0, true),
		stuff("Crown", 0, 20, true),
		stuff("Party hat", 250, 0, false),
	};

	public List<StuffData> collars = new List<StuffData>
	{
		stuff("Red collar", 80, 0, true),
		stuff("Gold chain", 0, 15, true),
	};

	public List<StuffData> glasses = new List<StuffData>
	{
		stuff("Sunglasses", 150, 0, true),
		stuff("Monocle", 0, 10, true),
	};

	public List<StuffData> shoes = new List<StuffData>
	{
		stuff("Sneakers", 200, 0, true),
		stuff("Boots", 0, 25, true),
	};

	private static StuffData stuff(string name, int gold, int gems, bool visible)
	{
		return new StuffData { displayName = name, gold = gold, gems = gems, prefsParams = new StuffPrefsParams(false, visible) };
	}

	private List<StuffData> getList(PrefsKeys.StuffType type)
	{
		switch (type)
		{
			case PrefsKeys.StuffType.Hat:
				return hats;
			case PrefsKeys.StuffType.Collar:
				return collars;
			case PrefsKeys.StuffType.Glasses:
				return glasses;
			default:
				return shoes;
		}
	}

	public void loadDataFromPrefs()
	{
		foreach (PrefsKeys.StuffType type in new[] { PrefsKeys.StuffType.Hat, PrefsKeys.StuffType.Collar, PrefsKeys.StuffType.Glasses, PrefsKeys.StuffType.Shoes })
		{
			for (int i = 0; i < getList(type).Count; i++)
			{
				getList(type)[i].prefsParams.load(type, i);
			}
		}
	}

	public void saveStuffPrefs(int index, PrefsKeys.StuffType type)
	{
		getList(type)[index].prefsParams.save(type, index);
	}
}
