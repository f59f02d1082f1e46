/*
 * Multi-mode follow camera for the current player. Start and each PlayerChanged event fetch the
 * player's Rigidbody and NewCameraSettings and apply the current setting, and the "cameraswitch"
 * callback steps to the next one. SetCam places the child offset from the setting's container.
 * FixedUpdate then moves this rig by mode, following t_target instead whenever it is set.
 */
using UnityEngine;

public class NewCamera : MonoBehaviour
{
	public static NewCamera instance;
	Transform c_target;
	[System.NonSerialized]
	public Transform t_target;
	
	Rigidbody rigidbody;
	Vector3 m_RollUp;
	CameraType type;
	NewCameraSettings settings;
	public Transform offset;
	float time;
	Vector3 velocitypos;
	Vector3 velocity;
	private EVP.CameraSmoothFollow foll=new EVP.CameraSmoothFollow();

	void  Awake ()
	{
		GameGUI.RegisterP("cameraswitch",new GameGUI.GUIVal.valwithparam( switchcam));
	}
	void OnEnable ()
	{
		GameManager.PlayerChanged+=playerchange;
	}

	void OnDisable ()
	{
		GameManager.PlayerChanged-=playerchange;
	}
	
	void playerchange (GameObject Player)
	{
		c_target = GameManager.GetPlayer().transform;
		rigidbody = c_target.GetComponent<Rigidbody> ();
		settings = c_target.GetComponent<NewCameraSettings> ();
		SetCam (settings.GetCam ());
	}

	void Start ()
	{
		c_target = GameManager.GetPlayer().transform;
		rigidbody = c_target.GetComponent<Rigidbody> ();
		settings = c_target.GetComponent<NewCameraSettings> ();
		instance = this;
		// offset must be the first child. SetCam and Velocity mode move it rather than this
		// transform.
		offset = transform.GetChild (0);
		SetCam (settings.GetCam ());
	}
	public void switchcam(object[] v){
		if (settings) {
			NewCameraSettings.CameraSetting s=settings.NextCam ();
			SetCam(s);
		}
	}
	public void SetCam(NewCameraSettings.CameraSetting c){
		type=c.type;
		if(type==CameraType.Velocity){
			// Velocity mode restarts its drift from the target's current position and horizontal
			// velocity.
			repos(c_target);
		}
		if (type==CameraType.SmoothFollow) {
			// Takes the container in the target's local space. A container 6 behind and 2 above
			// gives a follow distance of 6 and a height of 2, and offset is cleared.
			Vector3 co = c_target.InverseTransformPoint (c.container.position);
			foll.distance = -co.z;
			foll.height = co.y;
			foll.heightDamping = 4f;
			offset.localPosition = Vector3.zero;
			offset.localRotation = Quaternion.identity;
		} else {
			Vector3 co = c_target.InverseTransformPoint (c.container.position);
			// Multiplying by localScale restores the target's own scale, which
			// InverseTransformPoint divides out.
			co.Scale(c_target.localScale);
			offset.localPosition = co;
			offset.localRotation = c.container.localRotation;
		}
	}

	public void repos(Transform Target){
			velocitypos = Target.position;
			// Zeroing y makes the camera drift only horizontally.
			velocity = rigidbody.velocity;
			velocity.y=0;
			time = 0;
	}

	[Header("Mouse Orbit")]
	private float x;
	private float y;
	[SerializeField]
	private float m_TurnSpeed = 1.0f; 
	public float xSpeed = 120.0f;
	public float ySpeed = 120.0f;
	
	void  FixedUpdate (){
		
		// Time.deltaTime inside FixedUpdate returns the fixed step.
		float dt=Time.deltaTime;
		
		Transform Target=c_target;
		if(t_target!=null)
			Target=t_target;


		
		switch (type) {
		case CameraType.SmoothFollow:
			foll.Update(transform,Target,Vector3.zero);
			break;
		case CameraType.SmoothFollow2:
			transform.position=Target.position;
			Vector3 normalizedForward=(Target.forward);
			// Cutting the forward y to 30% keeps the view from pitching fully with the target.
			normalizedForward.y*=0.3f;
			
			// The up vector trails the target's up at 5 × dt per step, which smooths roll.
			m_RollUp =  Vector3.Slerp(m_RollUp, Target.up, 5*dt);
			
			Quaternion desiredRotation = Quaternion.LookRotation(normalizedForward, m_RollUp);
			transform.rotation= Quaternion.Lerp( transform.rotation, desiredRotation, m_TurnSpeed * dt );
			break;
		case CameraType.Fixed:
			transform.position=Target.position;
			transform.rotation=Target.rotation;
			break;
		case CameraType.Velocity:
			time+=Time.deltaTime;
			// Every 3 seconds the drift point resets to the target, so the target sweeps past
			// while offset.LookAt keeps it in view.
			if(time>3){
				repos(Target);
			}
			velocitypos+=velocity*Time.deltaTime;
			transform.position=velocitypos;
			offset.LookAt(Target);
			break;
		case CameraType.Orbit:
			transform.position= Target.position;
			// x accumulates yaw and y accumulates pitch from the mouse axes, at xSpeed and ySpeed
			// degrees per unit per second.
			x += CrossInput.GetAxis ("Mouse X") * xSpeed *dt;
			y -= CrossInput.GetAxis ("Mouse Y") * ySpeed *dt; 

			Quaternion rotation = Quaternion.Euler(y, x, 0);
			transform.rotation=rotation;
			break;
		default:
			break;
		}
	}
	



	
}
