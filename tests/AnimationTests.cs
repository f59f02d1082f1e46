/*
 * Drives AnimSound and AnimWing on scene objects and checks what they play and switch. PlayAudio
 * plays every clip listed under a name at pitch 1. PlayForward and PlayBackward play only when the
 * animation speed has the matching sign, and backward plays at pitch -1. SetWings toggles Aircraft
 * and FlylayControl, resetkanat sets and clears the vehicle's flyit, and useless silences the wing
 * except for resetkanat.
 */
using UnityEngine;
using Xunit;

public class AnimationTests : SceneTest
{
	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	AnimSound Sounds (float speed, out AudioClip open)
	{
		GameObject door = Make ("Door");
		door.AddComponent<Animator> ().speed = speed;
		AnimSound sound = door.AddComponent<AnimSound> ();
		open = Clip ("creak");
		// "open" is listed twice with one clip, so a single event is expected to play two sources.
		sound.clips = new AnimSound.Clips[] {
			new AnimSound.Clips { name = "open", clip = open },
			new AnimSound.Clips { name = "open", clip = open },
			new AnimSound.Clips { name = "close", clip = Clip ("slam") }
		};
		Frames (1);
		return sound;
	}

	[Fact]
	public void AnimationEventPlaysEveryClipOfThatName ()
	{
		AudioClip open;
		Sounds (0, out open).PlayAudio ("open");
		AudioSource[] played = Played ();
		Assert.Equal (2, played.Length);
		Assert.All (played, s => Assert.Same (open, s.clip));
		Assert.All (played, s => Assert.Equal (1, s.pitch));
	}

	[Fact]
	public void ForwardAndBackwardSoundsFollowTheStateSpeed ()
	{
		AudioClip open;
		AnimSound forward = Sounds (1, out open);
		// With speed 1, the backward call plays nothing and the forward call plays both open
		// entries.
		forward.PlayBackward ("open");
		Assert.Empty (Played ());
		forward.PlayForward ("open");
		Assert.Equal (2, Played ().Length);
		AnimSound backward = Sounds (-1, out open);
		backward.PlayForward ("close");
		backward.PlayBackward ("close");
		// The count shows that Played keeps every source made in the test, so the close clip is
		// the third one, index 2, after the two from the forward door.
		Assert.Equal (-1, Played () [2].pitch);
		AnimSound still = Sounds (0, out open);
		still.PlayForward ("open");
		still.PlayBackward ("open");
		// With speed 0 neither direction plays, so the count stays at 3.
		Assert.Equal (3, Played ().Length);
	}

	AnimWing Wing (GameObject vehicle)
	{
		GameObject wing = Make ("Wing", vehicle.transform);
		wing.AddComponent<Animation> ().clip = new AnimationClip { name = "fold" };
		AnimWing anim = wing.AddComponent<AnimWing> ();
		anim.clips = new AnimWing.clip[] { new AnimWing.clip { name = "flap", c = Clip ("flap") } };
		Frames (1);
		return anim;
	}

	[Fact]
	public void WingEventsSwitchTheAircraftAndTheFlight ()
	{
		GameObject vehicle = Make ("Vehicle");
		Aircraft aircraft = vehicle.AddComponent<Aircraft> ();
		FlylayControl flight = vehicle.AddComponent<FlylayControl> ();
		vehicle.AddComponent<Rigidbody> ();
		HeliCar car = vehicle.AddComponent<HeliCar> ();
		AnimWing wing = Wing (vehicle);
		wing.SetWings (0);
		Assert.False (aircraft.enabled);
		Assert.True (flight.enabled);
		wing.SetWings (1);
		Assert.True (aircraft.enabled);
		wing.resetkanat (1);
		Assert.True (car.flyit);
		wing.resetkanat (0);
		Assert.False (car.flyit);
	}

	[Fact]
	public void WingWithoutAircraftSwitchesFlylayAndUselessSilencesAllButReset ()
	{
		GameObject vehicle = Make ("Vehicle");
		FlylayControl flight = vehicle.AddComponent<FlylayControl> ();
		vehicle.AddComponent<Rigidbody> ();
		Heli heli = vehicle.AddComponent<Heli> ();
		AnimWing wing = Wing (vehicle);
		// Without an Aircraft, SetWings (0) turns FlylayControl off, the reverse of the test
		// above.
		wing.SetWings (0);
		Assert.False (flight.enabled);
		// Reversing the fold state makes the wing count as playing backward.
		wing.GetComponent<Animation> () ["fold"].speed = -1;
		wing.PlayForward ("flap");
		Assert.Empty (Played ());
		wing.PlayBackward ("flap");
		Assert.Equal (-1, Played () [0].pitch);
		wing.useless = true;
		wing.SetWings (1);
		wing.PlayAudio ("flap");
		// With useless set, SetWings (1) leaves the flight off and PlayAudio adds no source.
		Assert.False (flight.enabled);
		Assert.Single (Played ());
		wing.resetkanat (1);
		Assert.True (heli.flyit);
	}
}
