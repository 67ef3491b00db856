using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Keeps values in PlayerPrefs in an encoded form, so the stored text is not the plain value. Each
/// value is written as text, mixed with a pad derived from its key, and stored as Base64; reading
/// reverses this exactly.
/// </summary>
public static class SimpleCrypt
{
	private const uint PAD_SEED = 2166136261;

	private static byte[] pad(string key, int length)
	{
		uint state = PAD_SEED;
		foreach (char c in key)
		{
			state = (state ^ c) * 16777619;
		}
		byte[] bytes = new byte[length];
		for (int i = 0; i < length; i++)
		{
			state = state * 1664525 + 1013904223;
			bytes[i] = (byte)(state >> 24);
		}
		return bytes;
	}

	private static void store(string key, string plain)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(plain);
		byte[] keyPad = pad(key, bytes.Length);
		for (int i = 0; i < bytes.Length; i++)
		{
			bytes[i] ^= keyPad[i];
		}
		PlayerPrefs.SetString(key, Convert.ToBase64String(bytes));
	}

	/// <summary>
	/// The plain text stored under the key, or null when the key was never set.
	/// </summary>
	private static string load(string key)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			return null;
		}
		byte[] bytes = Convert.FromBase64String(PlayerPrefs.GetString(key));
		byte[] keyPad = pad(key, bytes.Length);
		for (int i = 0; i < bytes.Length; i++)
		{
			bytes[i] ^= keyPad[i];
		}
		return Encoding.UTF8.GetString(bytes);
	}

	public static void SetInt(string key, int value)
	{
		store(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public static int GetInt(string key, int defaultValue = 0)
	{
		string plain = load(key);
		return plain == null ? defaultValue : int.Parse(plain, CultureInfo.InvariantCulture);
	}

	public static void SetFloat(string key, float value)
	{
		store(key, value.ToString("R", CultureInfo.InvariantCulture));
	}

	public static float GetFloat(string key, float defaultValue = 0f)
	{
		string plain = load(key);
		return plain == null ? defaultValue : float.Parse(plain, CultureInfo.InvariantCulture);
	}

	public static void SetLong(string key, long value)
	{
		store(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public static long GetLong(string key, long defaultValue = 0)
	{
		string plain = load(key);
		return plain == null ? defaultValue : long.Parse(plain, CultureInfo.InvariantCulture);
	}

	public static void SetString(string key, string value)
	{
		store(key, value);
	}

	public static string GetString(string key, string defaultValue = "")
	{
		string plain = load(key);
		return plain == null ? defaultValue : plain;
	}
}
