/*
 * Base for every test class: its constructor loads scene 0, clears PlayerPrefs, and zeroes the
 * accelerometer and four CrossInput axes, so no test sees another's state. Helpers build objects,
 * step fixed 0.02 s frames, and compare vectors within 0.01.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time, each in a new scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest ()
	{
		SceneManager.LoadScene (0);
		PlayerPrefs.DeleteAll ();
		Input.acceleration = Vector3.zero;
		foreach (string axis in new[] { "Horizontal", "Vertical", "Pitch", "Throttle" })
			CrossInput.SetAxis (axis, 0);
	}

	protected static GameObject Make (string name, Transform parent = null, Vector3 localPosition = new Vector3 ())
	{
		GameObject g = new GameObject (name);
		// The parent is set before localPosition, so the position is taken relative to that
		// parent.
		g.transform.parent = parent;
		g.transform.localPosition = localPosition;
		return g;
	}

	protected static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame (0.02f);
	}

	protected static void Near (Vector3 expected, Vector3 actual)
	{
		Assert.True ((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
	}

	protected static AudioSource[] Played ()
	{
		// FindObjectsOfTypeAll also returns sources on inactive objects; only those playing are
		// kept.
		return Resources.FindObjectsOfTypeAll (typeof(AudioSource)).Cast<AudioSource> ().Where (s => s.isPlaying).ToArray ();
	}
}
