/*
 * Lets other scripts turn this component's enabled flag on and off.
 */
using UnityEngine;

public class Aircraft : MonoBehaviour
{
	public void EnableAircraft ()
	{
		enabled = true;
	}

	public void DisableAirCraft ()
	{
		enabled = false;
	}
}
