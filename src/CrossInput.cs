using UnityEngine;
using System.Collections.Generic;

// The game's input axes: tilt, touch and other controls write them, the vehicles and cameras read them.
public class CrossInput
{
	static Dictionary<string, float> axes = new Dictionary<string, float>();

	public static float horizontal { get { return GetAxis ("Horizontal"); } }
	public static float vertical { get { return GetAxis ("Vertical"); } }

	public static void SetAxis (string name, float value)
	{
		axes [name] = value;
	}

	public static float GetAxis (string name)
	{
		float value;
		axes.TryGetValue (name, out value);
		return value;
	}
}
