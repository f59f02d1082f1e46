/*
 * Turns saved text such as "0.9,0.1,0.1" into an opaque Color, reading each part with invariant
 * culture so the decimal point is always '.'; any count of parts other than three gives the
 * fallback.
 */
using UnityEngine;
using System.Globalization;

public class Utility
{
	// Reads "r,g,b"; text that doesn't parse gives the fallback.
	public static Color Parsecolor (Color fallback, string text)
	{
		string[] parts = text.Split (',');
		float[] rgb = new float[3];
		if (parts.Length != 3)
			return fallback;
		for (int i = 0; i < 3; i++) {
			if (!float.TryParse (parts [i], NumberStyles.Float, CultureInfo.InvariantCulture, out rgb [i]))
				return fallback;
		}
		return new Color (rgb [0], rgb [1], rgb [2]);
	}
}
