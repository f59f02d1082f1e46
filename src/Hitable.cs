/*
 * Damage lowers HP. Only dropping below zero, not reaching it, sets Dead and fires the overridable
 * OnDead once.
 */
using UnityEngine;

public class Hitable : MonoBehaviour
{
	public float HP = 100;
	public bool Dead;
	
	public virtual void Hit (float val)
	{
		if (Dead)
						return;
		HP -= val;
		if (HP < 0) {
			Dead=true;
			OnDead ();
		}
	}
	public virtual void OnDead(){
	}
}
