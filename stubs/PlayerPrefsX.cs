// Stand-in for the PlayerPrefsX array save helper (outside code, not served here): each array is kept
// in PlayerPrefs as one string, its items separated by a unit separator character.
using System;
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsX
{
	const char Separator = '\u001f';

	static void SetArray<T>(string key, T[] values, Func<T, string> format)
	{
		PlayerPrefs.SetString(key, string.Join(Separator.ToString(), Array.ConvertAll(values, v => format(v))));
	}

	/// <summary>A key never written reads as an empty array.</summary>
	static T[] GetArray<T>(string key, Func<string, T> parse)
	{
		string stored = PlayerPrefs.GetString(key);
		if (stored.Length == 0) return new T[0];
		return Array.ConvertAll(stored.Split(Separator), s => parse(s));
	}

	public static void SetIntArray(string key, int[] values) { SetArray(key, values, v => v.ToString(CultureInfo.InvariantCulture)); }
	public static int[] GetIntArray(string key) { return GetArray(key, s => int.Parse(s, CultureInfo.InvariantCulture)); }
	public static void SetFloatArray(string key, float[] values) { SetArray(key, values, v => v.ToString("R", CultureInfo.InvariantCulture)); }
	public static float[] GetFloatArray(string key) { return GetArray(key, s => float.Parse(s, CultureInfo.InvariantCulture)); }
	public static void SetStringArray(string key, string[] values) { SetArray(key, values, v => v ?? string.Empty); }
	public static string[] GetStringArray(string key) { return GetArray(key, s => s); }
}
