/*
 * A SimpleLand vehicle that can also fly. Awake repaints every child CarPaint from the saved
 * "Color" spec. Update ramps propspeed toward Throttle × 2000 in either mode, and animates the
 * rotors only while flying. FixedUpdate does not call the base and acts only while flying: it
 * applies a levelling torque, yaw and pitch torques, and thrust along the propeller. UpdateWheel
 * drives or brakes each wheel from Throttle.
 */
using UnityEngine;

public class HeliCar : SimpleLand
{
	public AudioSource gears;
	public AudioSource charge;
	[HideInInspector]
	public bool flyit;
	public float angle = 45;
	public Transform propeller;
	public Transform probback;
	public Transform probvisual;

	private float wheelangle;
	private float twheelangle;
	private float wheelvel;

	bool changing;
	bool flying;
	float tilt;
	float proprot;
	Vector3 angular;
	Vector3 vectorel;
	float throttle;
	float propspeed;
	float propupspeed;
	bool ggg=true;

	public override void  Awake ()
	{
		base.Awake ();
		// Nothing is repainted unless GameData holds a non-empty "Color" spec.
		if (GameData.GetCarSpec ("Color", string.Empty)!= string.Empty) {
			foreach(CarPaint c in GetComponentsInChildren<CarPaint> ()){
				c.SetColor(new object[] {
					Utility.Parsecolor (new Color(),GameData.GetCarSpec("Color","0,0.7,0.4"))
				});
			}
		}
	}
	public override void Start ()
	{
		base.Start ();
	}
	public void SetFly(bool fly){
		flyit = fly;
		if(flyit){
			if(charge)
				charge.Play();
		}else{
			if(charge)
				if(charge.isPlaying)
					charge.Stop();
		}
		if(!fly){
			propspeed = 0;
			propupspeed = 0;
		}
	}
	public override void  Update ()
	{
		base.Update ();
		
		throttle = CrossInput.GetAxis("Throttle");
		// SmoothDamp with a one-second smooth time brings full throttle close to 2000 within a few
		// seconds.
		propspeed =Mathf.SmoothDamp(propspeed,throttle* 2000,ref propupspeed, 1);
		if (flyit) {
			// Unlike Heli, tilt here spans ±1. It turns the tail rotor up to 10 degrees per second
			// and tips the propeller up to 15 degrees.
			tilt = Mathf.Clamp (transform.forward.y - angular.x * 0.8f + vectorel.z * 0.1f, -1, 1); 
			probback.Rotate (0, tilt * 10 * Time.deltaTime, 0, Space.Self);
			propeller.localEulerAngles = Vector3.right * tilt * 15;
			probvisual.Rotate (0, propspeed * Time.deltaTime, 0);
			if (charge) {
				// At a propspeed of 2000, the pitch reaches 1.4.
				charge.pitch = 0.8f + propspeed * 0.0003f;
			}
		}
	}
	public override void FixedUpdate ()
	{
		if (flyit) {
			float vel = 75f;
			
			// The same look-ahead up vector as in Heli. Crossing it with world up gives the axis
			// that swings it back toward vertical.
			Vector3 origin = Quaternion.AngleAxis (rigidbody.angularVelocity.magnitude * Mathf.Rad2Deg * angle / vel, rigidbody.angularVelocity) * transform.up;
			Vector3 torqfor = Vector3.Cross (origin, Vector3.up);
			float sig = 0.5f;
			if (transform.up.y < 0) {
				torqfor *= -1;
				sig = -0.5f;
			}
			// The factor vel² × 2 = 11250 scales that torque. When inverted the sign flips, so the
			// body levels toward upside-down instead.
			rigidbody.AddTorque (torqfor * vel * vel * 2f);
			rigidbody.AddTorque (transform.up * CrossInput.horizontal * Time.deltaTime * rigidbody.mass * 60 + transform.right * CrossInput.GetAxis ("Pitch") * rigidbody.mass * 10, ForceMode.Force);
			

			angular = (transform.InverseTransformVector (rigidbody.angularVelocity));
			vectorel = transform.InverseTransformVector (rigidbody.velocity).normalized;
			



			
			// sig halves the thrust and reverses it when inverted. At a propspeed of 2000 and a
			// 0.02 step, that is 2000 × 0.5 × 0.02 = 20 per unit mass.
			rigidbody.AddForce (propeller.up * rigidbody.mass * propspeed * sig*Time.deltaTime);


		}
	}
	/// <summary>
	/// Copies the collider's world pose onto the visual wheel. Positive Throttle becomes motor
	/// torque, while zero or negative Throttle brakes at 50 × Torque.
	/// </summary>
	public override void UpdateWheel(ref Wheel w){
		Vector3 pos = w.collider.transform.position;
		
		Quaternion quat ;
		w.collider.GetWorldPose (out pos,out quat);
		
		w.transform.rotation = quat;
		w.transform.position = pos;

		
		throttle = CrossInput.GetAxis("Throttle");
		
		w.collider.brakeTorque = 0;
		
		if (throttle > 0) {
			w.collider.motorTorque = throttle * Torque;
		} else {
			w.collider.brakeTorque = Torque * 50f;
			w.collider.motorTorque = 0;
		}
	}
}
