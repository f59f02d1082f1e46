/*
 * Acts on the vehicle above this object. SetWings toggles a parent Aircraft, or else a
 * FlylayControl; resetkanat switches HeliCar and Heli flight; the other methods play named clips.
 * PlayForward and PlayBackward read the current animation state's speed, so each sounds only on
 * its matching direction. The useless flag silences SetWings and every sound method.
 */
using UnityEngine;

public class AnimWing : MonoBehaviour
{
	public bool useless=false;
	public Transform trans;
	Animation anim;
	public clip[] clips;

	[System.Serializable]
	public struct clip
	{
		public string name ;
		public AudioClip c;
	}
	
	bool resetrotation;
	Vector3 tmp;
	float time=1;
	[System.Reflection.ObfuscationAttribute (Exclude=true)]
	public void SetWings (int val)
	{
		if(useless)
			return;
		// An Aircraft takes priority: when one is found, FlylayControl is never touched. A val of
		// 1 enables, and any other value disables.
		Aircraft a=transform.GetComponentInParent<Aircraft> ();
		if(a){
			if(val==1){
				transform.GetComponentInParent<Aircraft> ().EnableAircraft ();
			}
			else{
				transform.GetComponentInParent<Aircraft> ().DisableAirCraft ();
			}
			return;
		}else{
			FlylayControl c=transform.GetComponentInParent<FlylayControl> ();
			if(c){
				c.enabled=(val==1);
			}
			return;
		}
	}
	public void Start ()
	{
		anim = GetComponent<Animation> ();
	}
	[System.Reflection.ObfuscationAttribute (Exclude=true)]
	public void resetkanat (int val)
	{
		Debug.Log ("reset " + val);
		// Only 1 turns flight on. Any other value turns it off on whichever of HeliCar and Heli
		// are present, and resets time to 1.
		if (val == 1) {
			if(GetComponentInParent<HeliCar>())
				GetComponentInParent<HeliCar>().SetFly(true);
			if(GetComponentInParent<Heli>())
				GetComponentInParent<Heli>().SetFly(true);
		} else {
			if(GetComponentInParent<HeliCar>())
				GetComponentInParent<HeliCar>().SetFly(false);
			if(GetComponentInParent<Heli>())
				GetComponentInParent<Heli>().SetFly(false);
			resetrotation = (transform);
			time = 1;
		}
	}
	public void PlayAudio (string audio)
	{
		if(useless)
			return;
		// Every entry whose name matches is played, so duplicate names sound together, and no
		// match plays nothing.
		foreach (clip c in clips) {
			if (c.name == audio) {
				AssetManager.PlayClip (c.c,transform.position, 1);
			}
		}
	}
	public void PlayForward (string audio)
	{
		if(useless)
		return;
		// The animation comes from Start. A speed of exactly zero triggers neither PlayForward nor
		// PlayBackward.
		if (anim [anim.clip.name].speed > 0) {
			foreach (clip c in clips) {
				if (c.name == audio) {
					AssetManager.PlayClip (c.c, transform.position,1);
				}
			}
		}
	}
	public void PlayBackward (string audio)
	{
		if(useless)
		return;
		if (anim [anim.clip.name].speed < 0) {
			foreach (clip c in clips) {
				if (c.name == audio) {
				AssetManager.PlayClip (c.c,transform.position, -1);
				}
			}
		}
	}
}
