using UnityEngine;

// The flight control that AnimWing.SetWings switches on and off.
public class FlylayControl : MonoBehaviour
{
}
