/*
 * Drives car paint, the helicopter, the flying car and damage through the shared scene helpers.
 * Paint gives a part white materials and a CarPaint; colours are sent through GameGUI.CallP and
 * checked on the materials and in GameData's saved specs. Helicopter and FlyingCar assemble rigs
 * from child transforms, and FlyingCar stays inactive until every field is wired, so its
 * components wake fully set up. Target counts OnDead calls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class VehicleTests : SceneTest
{
	static Material[] Paint (GameObject part, params string[] names)
	{
		// Starting white means any channel still at 1 shows a material was left unpainted.
		Material[] materials = names.Select (n => new Material { name = n, color = new Color (1, 1, 1) }).ToArray ();
		part.AddComponent<MeshRenderer> ().materials = materials;
		part.AddComponent<CarPaint> ();
		return materials;
	}

	[Fact]
	public void CarColourPaintsTheLastBodyMaterialPassesDownAndIsSaved ()
	{
		GameObject car = Make ("Car");
		Material[] top = Paint (car, "Glass", "Body_Main", "body_trim");
		Material[] door = Paint (Make ("Door", car.transform), "Door");
		Frames (1);
		// Only the last body material (body_trim, index 2) is expected to take the colour, with
		// Body_Main untouched and a _ReflectColor green of 0.5; the child door is painted too, and
		// the colour is saved as "0.5,0.7,0.4".
		GameGUI.CallP ("carcolor", new Color (0.5f, 0.7f, 0.4f));
		Assert.Equal (0.7f, top [2].color.g);
		Assert.Equal (1, top [1].color.g);
		Assert.Equal (0.5f, top [2].GetColor ("_ReflectColor").g, 4);
		Assert.Equal (0.7f, door [0].color.g);
		Assert.Equal ("0.5,0.7,0.4", GameData.GetCarSpec ("Color", ""));
	}

	[Fact]
	public void PaintFallsBackToPaintMaterialsAndColourTwoGoesToTwoTonePartsOnly ()
	{
		GameObject car = Make ("Car");
		Material[] top = Paint (car, "Paint_A", "Chrome", "Paint_B");
		GameObject stripe = Make ("Stripe", car.transform);
		Material[] twoTone = Paint (stripe, "Stripe");
		stripe.GetComponent<CarPaint> ().ikirenk = true;
		Material[] bumper = Paint (Make ("Bumper", car.transform), "Bumper");
		Frames (1);
		GameGUI.CallP ("carcolor", new Color (0, 0, 0));
		// With no body material, the last Paint_ material (index 2) takes the colour while Paint_A
		// keeps white.
		Assert.Equal (0, top [2].color.r);
		Assert.Equal (1, top [0].color.r);
		GameGUI.CallP ("carcolor2", new Color (0, 0, 1));
		// Colour two must reach _Color2 only on parts whose ikirenk is set, and is saved as
		// "0,0,1".
		Assert.Equal (1, twoTone [0].GetColor ("_Color2").b);
		Assert.Equal (0, bumper [0].GetColor ("_Color2").b);
		Assert.Equal ("0,0,1", GameData.GetCarSpec ("Color2", ""));
	}

	static Heli Helicopter (out Rigidbody body)
	{
		GameObject g = Make ("Heli");
		body = g.AddComponent<Rigidbody> ();
		Heli heli = g.AddComponent<Heli> ();
		heli.propeller = Make ("Rotor", g.transform, Vector3.up).transform;
		heli.probvisual = Make ("Blades", heli.propeller).transform;
		heli.charge = g.AddComponent<AudioSource> ();
		return heli;
	}

	[Fact]
	public void HelicopterHoversClimbsYawsAndTiltsTheRotor ()
	{
		Rigidbody body;
		Heli heli = Helicopter (out body);
		heli.SetFly (true);
		// SetFly(true) must start the charge sound at once; 300 frames (6 s) later the vertical
		// speed should hold between -1 and 0.1.
		Assert.True (heli.charge.isPlaying);
		Frames (300);
		Assert.InRange (body.velocity.y, -1, 0.1f);
		CrossInput.SetAxis ("Vertical", 1);
		Frames (50);
		Assert.True (body.velocity.y > 0.5f);
		CrossInput.SetAxis ("Horizontal", 1);
		CrossInput.SetAxis ("Pitch", 1);
		Frames (10);
		Assert.True (body.angularVelocity.y > 0);
		// With Pitch at 1, the rotor's local x tilt is expected between 4 and 11 degrees.
		Assert.InRange (heli.propeller.localEulerAngles.x, 4, 11);
	}

	[Fact]
	public void HelicopterAlwaysRollsUprightAndLandingStopsChargeAndRotor ()
	{
		Rigidbody body;
		Heli heli = Helicopter (out body);
		heli.transform.eulerAngles = new Vector3 (0, 0, 30);
		// The 30 degree roll must shrink below 25 within 100 frames even before SetFly is called.
		Frames (100);
		Assert.InRange (heli.transform.eulerAngles.z, 0, 25);
		heli.SetFly (true);
		Frames (100);
		Assert.True (heli.charge.volume > 0.3f);
		heli.SetFly (false);
		Assert.False (heli.charge.isPlaying);
		// Landing stops the charge sound; flying again must restart its volume near zero.
		heli.SetFly (true);
		Frames (1);
		Assert.True (heli.charge.volume < 0.05f);
	}

	static HeliCar FlyingCar (out Rigidbody body, out Material paint)
	{
		GameObject g = Make ("Car");
		// Built inactive so the fields below are set before its components wake.
		g.SetActive (false);
		body = g.AddComponent<Rigidbody> ();
		body.mass = 1000;
		HeliCar car = g.AddComponent<HeliCar> ();
		car.Torque = 200;
		car.propeller = Make ("Rotor", g.transform, Vector3.up).transform;
		car.probback = Make ("Tail", g.transform).transform;
		car.probvisual = Make ("Blades", car.propeller).transform;
		car.wheels = new Wheel[] { new Wheel {
				collider = Make ("WheelCollider", g.transform, new Vector3 (1, 0, 1)).AddComponent<WheelCollider> (),
				transform = Make ("Wheel", g.transform).transform
			}
		};
		paint = Paint (Make ("Body", g.transform), "Body") [0];
		g.SetActive (true);
		return car;
	}

	[Fact]
	public void FlyingCarDrivesBrakesAndPosesItsWheels ()
	{
		Rigidbody body;
		Material paint;
		Wheel wheel = FlyingCar (out body, out paint).wheels [0];
		CrossInput.SetAxis ("Throttle", 1);
		Frames (1);
		// Full throttle puts the car's Torque (200) on the wheel with no brake, and the wheel mesh
		// must sit on its collider after one frame.
		Assert.Equal (200, wheel.collider.motorTorque);
		Assert.Equal (0, wheel.collider.brakeTorque);
		Near (wheel.collider.transform.position, wheel.transform.position);
		CrossInput.SetAxis ("Throttle", 0);
		Frames (1);
		Assert.Equal (0, wheel.collider.motorTorque);
		// At zero throttle the motor torque drops to 0 and a brake torque of 10000 applies.
		Assert.Equal (10000, wheel.collider.brakeTorque);
	}

	[Fact]
	public void SavedColourRepaintsAtAwakeAndTextThatDoesNotParseGivesTheFallback ()
	{
		Rigidbody body;
		Material paint;
		FlyingCar (out body, out paint);
		Assert.Equal (1, paint.color.g);
		// A saved colour must repaint the body as the car wakes; the unparsable text "red" must
		// give the default Color of all zeros.
		GameData.AddCarSpec ("Color", new Color (0.1f, 0.2f, 0.3f));
		FlyingCar (out body, out paint);
		Assert.Equal (0.2f, paint.color.g);
		PlayerPrefs.SetString ("Color", "red");
		FlyingCar (out body, out paint);
		Assert.Equal (new Color (), paint.color);
	}

	[Fact]
	public void FlyingThrustFollowsTheThrottleAndTheCarRightsItself ()
	{
		Rigidbody body;
		Material paint;
		HeliCar car = FlyingCar (out body, out paint);
		// Flying at full throttle must climb and right the 20 degree roll until up.y passes 0.99;
		// cutting the throttle must lower the climb speed.
		car.transform.eulerAngles = new Vector3 (0, 0, 20);
		car.SetFly (true);
		CrossInput.SetAxis ("Throttle", 1);
		Frames (150);
		Assert.True (body.velocity.y > 0);
		Assert.True (car.transform.up.y > 0.99f);
		float climb = body.velocity.y;
		CrossInput.SetAxis ("Throttle", 0);
		Frames (150);
		Assert.True (body.velocity.y < climb);
	}

	class Target : Hitable
	{
		public int deaths;

		public override void OnDead ()
		{
			deaths++;
		}
	}

	[Fact]
	public void HitsKillOnlyBelowZeroAndOnlyOnce ()
	{
		Target target = Make ("Target").AddComponent<Target> ();
		// Damage of 100 leaves the target alive and one more kills it; after a third hit HP reads
		// -1 and OnDead has run only once.
		target.Hit (100);
		Assert.False (target.Dead);
		target.Hit (1);
		Assert.True (target.Dead);
		target.Hit (1);
		Assert.Equal (-1, target.HP);
		Assert.Equal (1, target.deaths);
	}
}
