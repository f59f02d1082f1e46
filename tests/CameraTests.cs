/*
 * Exercises the camera components by building bare objects with Make, stepping the engine with
 * Frames and then reading transforms. Player builds a target whose NewCameraSettings holds one
 * child pose per camera type, and Rig builds a NewCamera whose first child is the view. The player
 * is registered through GameManager.SetPlayer before the rig is made, and camera types are cycled
 * through GameGUI.CallP("cameraswitch"). Shake, fixed-pose lookup and StarterCam poses are each
 * checked on their own objects.
 */
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest
{
	[Fact]
	public void SetPointsTakesTheCameraPosesInOrder ()
	{
		CameraSettings settings = Make ("Car").AddComponent<CameraSettings> ();
		settings.AutoSet ();
		// The first AutoSet runs with no CameraPoses child and must leave FixedPoints null; the
		// second runs after the children exist and must list them in sibling order.
		Assert.Null (settings.FixedPoints);
		Transform poses = Make ("CameraPoses", settings.transform).transform;
		Transform hood = Make ("Hood", poses).transform, back = Make ("Back", poses).transform;
		settings.AutoSet ();
		Assert.Equal (new[] { hood, back }, settings.FixedPoints);
	}

	[Fact]
	public void ShakeFadesAndPutsTheCameraBackEachTime ()
	{
		GameObject camera = Make ("Camera", null, new Vector3 (1, 2, 3));
		CameraShake shake = camera.AddComponent<CameraShake> ();
		Frames (1);
		// After one 0.02 s frame the shake value is expected at 0.47 and the camera off its start;
		// after 20 more frames it must be below zero with the camera back at (1, 2, 3).
		Assert.Equal (0.47f, shake.shake, 4);
		Assert.NotEqual (new Vector3 (1, 2, 3), camera.transform.position);
		Frames (20);
		Assert.True (shake.shake < 0);
		Near (new Vector3 (1, 2, 3), camera.transform.position);
		// The static Shake restarts an already finished component at 0.5, and once it fades the
		// camera must again come back to within 1e-4 of its start.
		CameraShake.Shake (0.5f);
		Frames (20);
		Assert.True ((camera.transform.position - new Vector3 (1, 2, 3)).magnitude < 1e-4f);
	}

	static GameObject Player (string name, params CameraType[] types)
	{
		GameObject player = Make (name);
		NewCameraSettings settings = player.AddComponent<NewCameraSettings> ();
		// Each container is a child pose at local (0, 2, i - 6), so pose 0 sits at z -6 and pose 1
		// at z -5 behind the player.
		settings.settings = new NewCameraSettings.CameraSetting[types.Length];
		for (int i = 0; i < types.Length; i++) {
			settings.settings [i].type = types [i];
			settings.settings [i].container = Make ("Pose" + i, player.transform, new Vector3 (0, 2, i - 6)).transform;
		}
		return player;
	}

	static Transform Rig ()
	{
		GameObject rig = Make ("Rig");
		rig.AddComponent<NewCamera> ();
		Make ("View", rig.transform);
		return rig.transform;
	}

	[Fact]
	public void PlayerCameraFollowsSwitchesAndTakesANewPlayer ()
	{
		GameObject player = Player ("Player", CameraType.SmoothFollow, CameraType.Fixed);
		GameManager.SetPlayer (player);
		Transform rig = Rig ();
		Frames (1);
		// With the player moved to z 10, fifty frames of SmoothFollow should settle the rig at z 4
		// (10 plus pose 0's -6), between 1.5 and 2 high, facing +z.
		player.transform.position = new Vector3 (0, 0, 10);
		Frames (50);
		Assert.Equal (4, rig.position.z, 3);
		Assert.InRange (rig.position.y, 1.5f, 2);
		Assert.True (rig.forward.z > 0.9f);
		GameGUI.CallP ("cameraswitch");
		// After one switch to Fixed, the rig sits on the player and the view takes pose 1's local
		// (0, 2, -5); a second switch, with no frame in between, already puts the view back at
		// local zero.
		Frames (1);
		Near (player.transform.position, rig.position);
		Near (new Vector3 (0, 2, -5), rig.GetChild (0).localPosition);
		GameGUI.CallP ("cameraswitch");
		Near (Vector3.zero, rig.GetChild (0).localPosition);
		GameObject next = Player ("Next", CameraType.Fixed);
		next.transform.position = new Vector3 (50, 0, 0);
		// Giving GameManager a new player while the rig exists must move the rig onto it within
		// one frame.
		GameManager.SetPlayer (next);
		Frames (1);
		Near (next.transform.position, rig.position);
	}

	[Fact]
	public void EachOtherCameraTypeMovesAsItsCaseSays ()
	{
		// A player with no camera types; after 200 frames the Assert.False expects its
		// NewCameraSettings to have been destroyed.
		NewCameraSettings empty = Player ("Prop").GetComponent<NewCameraSettings> ();
		GameObject player = Player ("Player", CameraType.SmoothFollow2, CameraType.Orbit, CameraType.Velocity);
		player.transform.eulerAngles = new Vector3 (0, 90, 0);
		Rigidbody body = player.AddComponent<Rigidbody> ();
		body.velocity = new Vector3 (10, 0, 0);
		GameManager.SetPlayer (player);
		Transform rig = Rig ();
		Frames (200);
		Assert.False (empty);
		// The camera moves in FixedUpdate, before the physics step moves the player.
		Near (player.transform.position - body.velocity * 0.02f, rig.position);
		// With the player yawed 90 degrees, SmoothFollow2 is expected to face +x.
		Assert.Equal (1, rig.forward.x, 2);
		GameGUI.CallP ("cameraswitch");
		CrossInput.SetAxis ("Mouse X", 1);
		Frames (1);
		CrossInput.SetAxis ("Mouse X", 0);
		Near (player.transform.position - body.velocity * 0.02f, rig.position);
		// One frame of Mouse X at 1 turns the Orbit rig to a yaw of 2.4 degrees.
		Assert.Equal (2.4f, rig.eulerAngles.y, 3);
		GameGUI.CallP ("cameraswitch");
		Vector3 start = player.transform.position;
		Frames (2);
		// In Velocity mode two frames at 10 units/s move the rig 10 × 0.02 × 2 = 0.4 along x, and
		// the view must look at the player's pre-step position.
		Near (start + new Vector3 (0.4f, 0, 0), rig.position);
		Transform view = rig.GetChild (0);
		Near ((player.transform.position - body.velocity * 0.02f - view.position).normalized, view.forward);
	}

	[Fact]
	public void StarterCamTakesTheNamedPoseElseDefault ()
	{
		StarterCam cam = Make ("Camera").AddComponent<StarterCam> ();
		cam.poses = Make ("Poses").transform;
		Make ("Top", cam.poses, new Vector3 (0, 10, 0));
		Make ("Default", cam.poses, new Vector3 (5, 4, 0));
		Frames (1);
		// SetCam is static and picks a child of poses by name; one frame later the camera is
		// expected at (0, 0.4, 0) facing along (0, 9.6, 50).
		StarterCam.SetCam ("Top");
		Frames (1);
		Near (new Vector3 (0, 0.4f, 0), cam.transform.position);
		Near (new Vector3 (0, 9.6f, 50).normalized, cam.transform.forward);
		// An unknown name must fall back to the pose named Default, whose x is 5.
		StarterCam.SetCam ("Missing");
		Frames (1);
		Assert.Equal (5, cam.transform.position.x);
	}
}
