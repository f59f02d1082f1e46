using UnityEngine;
using System.Collections.Generic;

// The GUI's commands: a script registers a handler under a name, a button calls that name with its values.
public class GameGUI
{
	public class GUIVal
	{
		public delegate void valwithparam (object[] values);
	}

	static Dictionary<string, GUIVal.valwithparam> handlers = new Dictionary<string, GUIVal.valwithparam>();

	public static void RegisterP (string name, GUIVal.valwithparam handler)
	{
		handlers [name] = handler;
	}

	public static void CallP (string name, params object[] values)
	{
		GUIVal.valwithparam handler;
		if (handlers.TryGetValue (name, out handler))
			handler (values);
	}
}
