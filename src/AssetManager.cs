using UnityEngine;

public class AssetManager : MonoBehaviour
{
	// Plays the clip at that place with that pitch, so a pitch of -1 plays it backward.
	public static void PlayClip (AudioClip clip, Vector3 position, float pitch)
	{
		GameObject sound = new GameObject ("Sound");
		sound.transform.position = position;
		AudioSource source = sound.AddComponent<AudioSource> ();
		source.clip = clip;
		source.pitch = pitch;
		source.Play ();
	}
}
