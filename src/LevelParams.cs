using System;

/// <summary>
/// Names a level: its type, its number (night levels from 1000) and its part.
/// </summary>
[Serializable]
public class LevelParams
{
	public PrefsKeys.LevelType type;

	public int number;

	public int partNumber;

	public LevelParams()
	{
	}

	public LevelParams(PrefsKeys.LevelType type, int number, int partNumber)
	{
		this.type = type;
		this.number = number;
		this.partNumber = partNumber;
	}

	public override bool Equals(object other)
	{
		LevelParams level = other as LevelParams;
		return level != null && level.type == type && level.number == number && level.partNumber == partNumber;
	}

	public override int GetHashCode()
	{
		return ((int)type * 100000 + number) * 100 + partNumber;
	}

	public override string ToString()
	{
		return type.ToString() + number + "_" + partNumber;
	}
}
