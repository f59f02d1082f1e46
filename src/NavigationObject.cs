using UnityEngine;

// A menu panel, found by its key; its Animation, if it has one, plays forward to show it and backward to fade it.
public class NavigationObject : MonoBehaviour
{
	public string key;

	public void Animate ()
	{
		Play (1);
	}

	public void Fade ()
	{
		Play (-1);
	}

	void Play (float speed)
	{
		Animation anim = GetComponent<Animation> ();
		if (anim) {
			anim [anim.clip.name].speed = speed;
			anim.Play ();
		}
	}
}
