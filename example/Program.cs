// Does the engine's part: builds one scene in code, runs frames on the engine stand-in and prints what changed.
using UnityEngine;

class Program
{
	/// <summary>
	/// Sets localPosition only after parenting, because the parent setter keeps the world position.
	/// An offset set first would end up as a world position instead of one relative to the parent.
	/// </summary>
	static Transform Child (Transform parent, string name, Vector3 localPosition)
	{
		Transform t = new GameObject (name).transform;
		t.parent = parent;
		t.localPosition = localPosition;
		return t;
	}

	static void Main ()
	{
		// The player, built inactive so that its scripts wake up with the whole car in place.
		GameObject player = new GameObject ("Player");
		player.SetActive (false);
		player.AddComponent<Rigidbody> ().mass = 1000;
		HeliCar car = player.AddComponent<HeliCar> ();
		car.propeller = Child (player.transform, "Propeller", new Vector3 (0, 1, 0));
		car.probback = Child (player.transform, "PropBack", new Vector3 (0, 1, -2));
		car.probvisual = Child (car.propeller, "PropVisual", Vector3.zero);
		// Wheel is a struct, so these fields are written through the array element itself; copying
		// an element to a local variable first would leave the array unchanged.
		car.wheels = new Wheel[2];
		for (int i = 0; i < 2; i++) {
			// The two colliders sit at z = -1 and z = 1 (i * 2 - 1 for i = 0 and 1), half a unit
			// below the player's origin.
			car.wheels [i].collider = Child (player.transform, "WheelCollider" + i, new Vector3 (0, -0.5f, i * 2 - 1)).gameObject.AddComponent<WheelCollider> ();
			car.wheels [i].transform = Child (player.transform, "Wheel" + i, Vector3.zero);
		}
		Transform body = Child (player.transform, "Body", Vector3.zero);
		// Material 0 is the one whose colour is printed after the carcolor call.
		body.gameObject.AddComponent<MeshRenderer> ().materials = new Material[] { new Material { name = "Body" }, new Material { name = "Glass" } };
		body.gameObject.AddComponent<CarPaint> ();
		AnimWing wing = Child (player.transform, "Wing", Vector3.zero).gameObject.AddComponent<AnimWing> ();
		NewCameraSettings cameras = player.AddComponent<NewCameraSettings> ();
		cameras.settings = new NewCameraSettings.CameraSetting[] {
			new NewCameraSettings.CameraSetting { type = CameraType.SmoothFollow, container = Child (player.transform, "Behind", new Vector3 (0, 3, -8)) },
			new NewCameraSettings.CameraSetting { type = CameraType.Fixed, container = Child (player.transform, "Cockpit", new Vector3 (0, 1, 0.5f)) }
		};
		// Activating the player wakes every behaviour under it, with all the fields above already
		// set.
		player.SetActive (true);
		GameManager.SetPlayer (player);

		// The camera rig: NewCamera moves the rig, its child holds the camera and its shake.
		GameObject rig = new GameObject ("CameraRig");
		rig.AddComponent<NewCamera> ();
		Transform view = Child (rig.transform, "Camera", Vector3.zero);
		view.gameObject.AddComponent<Camera> ();
		view.gameObject.AddComponent<CameraShake> ();

		CrossInput.SetAxis ("Throttle", 1);
		// At 0.02 s a frame, 50 frames make one simulated second and the 100 below make two.
		Run (50, "driving on the wheels");
		Debug.Log ("wheel torque: " + car.wheels [0].collider.motorTorque + ", brake: " + car.wheels [0].collider.brakeTorque);
		wing.resetkanat (1);
		Run (100, "flying");
		// CallP does nothing when no handler is registered under the name, so a missing
		// registration shows up only as an unchanged colour.
		GameGUI.CallP ("carcolor", new Color (0.9f, 0.1f, 0.1f));
		Debug.Log ("body colour: " + body.GetComponent<MeshRenderer> ().materials [0].color + ", saved colour: " + GameData.GetCarSpec ("Color", ""));
		GameGUI.CallP ("cameraswitch");
		Run (1, "cockpit camera");
	}

	static void Run (int frames, string what)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame (0.02f);
		Debug.Log (what + ": player at " + GameManager.GetPlayer ().transform.position + ", camera at " + Camera.main.transform.position);
	}
}
