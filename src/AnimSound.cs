/*
 * Plays named clips at this object's position, either always or only when the layer 0 animation
 * state plays forward or backward.
 */
using UnityEngine;
using System;

public class AnimSound : MonoBehaviour {
	[Serializable]
	public struct Clips
	{
		public string name;
		public AudioClip clip;
	}

	public Clips[] clips;
	private Animator anim;


	// Use this for initialization
	void Start () {
		anim = this.gameObject.GetComponent<Animator> ();
	}

	public void PlayAudio(string audio)
	{		
		foreach (Clips c in clips) 
		{
			// Every entry with a matching name plays, so duplicate names sound together, and no
			// match plays nothing.
			if(c.name.Equals(audio))
			{	
				AssetManager.PlayClip(c.clip, this.transform.position, 1);
			}
		}
	}

	public void PlayForward(string audio)
	{		
		if(anim.GetCurrentAnimatorStateInfo(0).speed > 0)
		{
			foreach (Clips c in clips) 
			{
				if(c.name.Equals(audio))
				{	
					AssetManager.PlayClip(c.clip, this.transform.position, 1);
				}
			}
		}
	}

	public void PlayBackward(string audio)
	{		
		// Zero speed plays neither direction; backward also passes -1 to PlayClip.
		if(anim.GetCurrentAnimatorStateInfo(0).speed < 0)
		{
			foreach (Clips c in clips) 
			{
				if(c.name.Equals(audio))
				{	
					AssetManager.PlayClip(c.clip, this.transform.position, -1);
				}
			}
		}
	}
}
