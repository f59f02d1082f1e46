using UnityEngine;
using System.Globalization;

// The saved car spec: each colour is kept in PlayerPrefs as the text "r,g,b" that Utility.Parsecolor reads.
public class GameData
{
	public static void AddCarSpec (string key, Color color)
	{
		PlayerPrefs.SetString (key, string.Format (CultureInfo.InvariantCulture, "{0},{1},{2}", color.r, color.g, color.b));
	}

	public static string GetCarSpec (string key, string defaultValue)
	{
		return PlayerPrefs.GetString (key, defaultValue);
	}
}
