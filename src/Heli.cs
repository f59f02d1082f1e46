/*
 * Flight model for a Rigidbody driven by CrossInput. Stabilize runs every physics step, flying or
 * not, to roll the body toward upright. While SetFly has enabled flight, FixedUpdate eases a lift
 * value toward a target built from gravity, Pitch and Vertical, and pushes along the tilted
 * propeller. Update uses the same state to tilt the propeller and spin the visual rotor. Several
 * signs flip when up.y drops below -0.3.
 */
using UnityEngine;

public class Heli : MonoBehaviour
{
	public AudioSource gears;
	public AudioSource charge;
	[HideInInspector]
	public bool flyit;
	public float angle = 45;
	public float stabforr=3;
	public Transform propeller;
	public Transform probback;
	public Transform probvisual;
	
	private float wheelangle;
	private float twheelangle;
	private float wheelvel;
	
	bool changing;
	bool flying;
	Rigidbody rigidbody;
	Vector3 com;
	float defdrag;
	float defangulardrag;
	Vector3 angular;
	Vector3 vectorel;
	float throttle;
	float propspeed;
	float propupspeed;
	float speed;
	void Start () {
		rigidbody=GetComponent<Rigidbody>();
		defdrag=rigidbody.drag;
		defangulardrag=rigidbody.angularDrag;
	}
	Vector3 smoothup;
	void Update () {

		throttle=CrossInput.GetAxis("Throttle");
		if (flyit) {
			float val=angular.x;
			if(transform.up.y<-0.3f){
				val*=-1;
			}
			// Blends nose attitude, the pitch rate stored by the previous physics step, and
			// forward velocity direction. The result is capped at ±0.1, so it stays small beside
			// direct Pitch input.
			float tilt = Mathf.Clamp(transform.forward.y - val*0.8f + vectorel.z*0.1f,-0.1f,0.1f); 
			int m=1;
			if(transform.up.y<-0.3f){
				m=-1;
			}
			// Upright, with Pitch at 1 and tilt at 0.1, the propeller leans (0.25 + 0.1) × 30 =
			// 10.5 degrees about its local x.
			propeller.localEulerAngles = Vector3.right * (CrossInput.GetAxis("Pitch") * 0.25f * m + tilt) * 30;
			probvisual.Rotate(0, propspeed * 300 * Time.deltaTime, 0);
			if (charge) {
				// Under Unity's default gravity the hover propspeed is near 9.81, giving a volume
				// of about 0.49 and a pitch of about 0.996.
				charge.volume = propspeed * 0.05f;
				charge.pitch = 0.8f + propspeed * 0.02f;
			}
		}
	}
	public void FixedUpdate() {
		speed =Vector3.Dot(rigidbody.velocity,transform.forward);
		Stabilize ();
		if (flyit) {
			float vel = 75f;
			// Linear drag grows by a thousandth of the speed, so 20 m/s adds 0.02. Angular drag
			// becomes the default times 75/3.6, about 20.8 times.
			float _drag = rigidbody.velocity.magnitude/1000;
			rigidbody.drag = defdrag + _drag;
			rigidbody.angularDrag = defangulardrag * Mathf.Abs (vel) / 3.6f;
			
			// This leads the up vector by the current spin: for example 1 rad/s gives about 57.3 ×
			// 45 / 75 ≈ 34 degrees of look-ahead about the spin axis, with angle at 45.
			Vector3 origin = Quaternion.AngleAxis (rigidbody.angularVelocity.magnitude * Mathf.Rad2Deg * angle / vel, rigidbody.angularVelocity) * transform.up;
			Vector3 torqfor = Vector3.Cross (origin, Vector3.up);


			
			float sig = 1;
			
			if (transform.up.y < -0.3f) {
				torqfor *= -1;
				sig = -1;
			}
			
			// Yaw from Horizontal input acts about world up and is scaled by mass.
			rigidbody.AddTorque (Vector3.up*CrossInput.horizontal*Time.deltaTime*rigidbody.mass*50,ForceMode.Force);
			

			// Both are stored for Update's propeller tilt. vectorel keeps its raw local x for the
			// slip force, and is normalised only after that.
			angular = (transform.InverseTransformVector (rigidbody.angularVelocity));
			vectorel = transform.InverseTransformVector (rigidbody.velocity);
			
			float drag =0.3f;
			// Opposes sideways slip with an acceleration of 0.3 per m/s of local x velocity.
			rigidbody.AddForce (transform.right * -vectorel.x * drag, ForceMode.Acceleration);
			
			vectorel.Normalize ();


			Vector3 dir2;
			dir2 = propeller.up;
			dir2*=sig;
			
			
			
			// The target lift is 9.81 under default gravity, plus 2 per unit of |Pitch|. When
			// sinking upright without downward input, up to 10 more is added: falling at 1 m/s
			// adds 5. Vertical then adds ±5.
			float proptol = -Physics.gravity.y + Mathf.Abs(CrossInput.GetAxis("Pitch"))*2;
			if(rigidbody.velocity.y<0){
				if(transform.up.y>0 & CrossInput.vertical>=0){
					proptol+=Mathf.Min (-rigidbody.velocity.y*5,10);
				}
			}
			proptol += CrossInput.vertical * 5;
			// Easing by deltaTime each step makes propspeed lag its target by roughly a second.
			propspeed=Mathf.Lerp(propspeed,proptol,Time.deltaTime*1);
			// Mass times propspeed makes propspeed act as an acceleration. Applying it one unit
			// above the centre of mass makes a tilted propeller also produce torque.
			rigidbody.AddForceAtPosition (dir2 * rigidbody.mass * propspeed, transform.TransformPoint (rigidbody.centerOfMass) + transform.up * 1);
			
		
		}
	}
	void Stabilize(){
		// A constant 2 m/s² push along the body's own down direction.
		rigidbody.AddForce (transform.up * -2, ForceMode.Acceleration);
		int div = 1;
		if (transform.up.y < -0.3) {
			div = -1;
		}

		// Wanted up is world up, or down when inverted, plus a lean along right that grows with
		// speed and is capped at 0.5. At 30 m/s with full Horizontal, the lean is 0.3.
		Vector3 wantedup = Vector3.up*div+transform.right*Mathf.Min(0.5f,Mathf.Abs(speed)/100)*CrossInput.horizontal;
		
		smoothup = Vector3.Lerp (smoothup,wantedup , Time.deltaTime * 2);
		Vector3 torqfor = (smoothup-transform.up);
		// Only the part along the body's right axis is kept, so this corrects roll and not pitch.
		torqfor =Vector3.Project (torqfor,transform.right);
		Vector3 vect = torqfor ;
		
		Vector3 ang = transform.InverseTransformVector(rigidbody.angularVelocity);
		ang.x=0;
		ang.y=0;
		
		vect = transform.InverseTransformVector (vect);
		// Adds half the local roll rate as damping into the force's local x.
		vect.x += ang.z * 0.5f;
		vect = transform.TransformVector (vect);
		
		// Applied 0.1 above the centre of mass in local space, so the sideways force produces a
		// rolling torque. stabforr sets its strength.
		rigidbody.AddForceAtPosition (vect * rigidbody.mass * stabforr, transform.TransformPoint (rigidbody.centerOfMass + Vector3.up*0.1f));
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
		if(charge)
			Debug.Log (charge.isPlaying);
		if(!fly){
			// Zeroing here makes lift build up from nothing the next time flight starts.
			propspeed = 0;
			propupspeed = 0;
		}
	}
}
