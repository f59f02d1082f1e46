/*
 * Checks tilt input and the camera-relative walker by setting Input.acceleration or CrossInput
 * axes, stepping one frame and reading CrossInput or the walker's facing. AcceleroInput takes its
 * neutral pose from the reading at its first frame, so each test sets the acceleration before that
 * frame.
 */
using UnityEngine;
using Xunit;

public class InputTests : SceneTest
{
	[Fact]
	public void TiltFromThePoseAtStartSteersClampedAtHalfAG ()
	{
		Input.acceleration = new Vector3 (0, -0.6f, -0.8f);
		Make ("Input").AddComponent<AcceleroInput> ();
		Frames (1);
		// The startup reading (0, -0.6, -0.8) becomes neutral, so horizontal and Pitch must both
		// read zero.
		Assert.Equal (0, CrossInput.horizontal, 3);
		Assert.Equal (0, CrossInput.GetAxis ("Pitch"), 3);
		Input.acceleration = new Vector3 (0.1f, -0.6f, -0.8f);
		Frames (1);
		// An x tilt of 0.1 from neutral gives horizontal 0.2; the large tilt that follows must
		// clamp horizontal, vertical and Pitch to 1, -1 and -1.
		Assert.Equal (0.2f, CrossInput.horizontal, 3);
		Assert.Equal (0, CrossInput.vertical, 2);
		Input.acceleration = new Vector3 (0.9f, -1.32f, -0.26f);
		Frames (1);
		Assert.Equal (1, CrossInput.horizontal);
		Assert.Equal (-1, CrossInput.vertical);
		Assert.Equal (-1, CrossInput.GetAxis ("Pitch"));
	}

	[Fact]
	public void CalibrateMakesTheCurrentPoseNeutralAndVertOffLeavesVertical ()
	{
		AcceleroInput accelero = Make ("Input").AddComponent<AcceleroInput> ();
		// With vert off, vertical keeps the 0.5 set by hand while Pitch still follows tilt.
		accelero.vert = false;
		Input.acceleration = new Vector3 (0, 0, -1);
		Frames (1);
		CrossInput.SetAxis ("Vertical", 0.5f);
		Input.acceleration = new Vector3 (0.3f, 0.4f, -0.866f);
		// Calibrating with this pose must make it read as zero horizontal; returning to (0, 0, -1)
		// then gives a nonzero Pitch.
		GameGUI.CallP ("calibrateac");
		Frames (1);
		Assert.Equal (0, CrossInput.horizontal, 3);
		Input.acceleration = new Vector3 (0, 0, -1);
		Frames (1);
		Assert.Equal (0.5f, CrossInput.vertical);
		Assert.NotEqual (0, CrossInput.GetAxis ("Pitch"));
	}

	[Fact]
	public void PlainTiltDoublesXOutsideTheDeadZone ()
	{
		Make ("Input").AddComponent<Accelerometer> ();
		// x 0.02 falls inside the dead zone and gives zero; x -0.3 is doubled to -0.6.
		Input.acceleration = new Vector3 (0.02f, 0.5f, 0);
		Frames (1);
		Assert.Equal (0, CrossInput.horizontal);
		Input.acceleration = new Vector3 (-0.3f, 0, 0);
		Frames (1);
		Assert.Equal (-0.6f, CrossInput.horizontal, 4);
	}

	[Fact]
	public void HeadingTurnsTheInputByTheCameraYaw ()
	{
		// The camera's yaw of 90 turns forward input to +x while its 30 degree pitch is ignored,
		// so forward.y stays zero.
		Make ("Camera").AddComponent<Camera> ().transform.eulerAngles = new Vector3 (30, 90, 0);
		GameObject walker = Make ("Walker");
		walker.AddComponent<dummycontroll> ();
		CrossInput.SetAxis ("Vertical", 1);
		Frames (1);
		Assert.Equal (1, walker.transform.forward.x, 3);
		Assert.Equal (0, walker.transform.forward.y, 3);
		CrossInput.SetAxis ("Vertical", 0);
		Frames (1);
		// Dropping the input to zero must keep the last facing.
		Assert.Equal (1, walker.transform.forward.x, 3);
	}
}
