/*
 * Keeps the player in static state. SetPlayer stores it before raising PlayerChanged, so handlers
 * already see it through GetPlayer.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static int level;
	public static event System.Action<GameObject> PlayerChanged;
	static GameObject player;

	public static GameObject GetPlayer ()
	{
		return player;
	}

	public static void SetPlayer (GameObject newPlayer)
	{
		player = newPlayer;
		if (PlayerChanged != null)
			PlayerChanged (newPlayer);
	}
}
