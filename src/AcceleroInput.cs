/*
 * Turns device tilt into the CrossInput "Horizontal", "Vertical" and "Pitch" axes, measured
 * against a rest pose captured at calibration. Start calibrates once from the current reading, and
 * GUI callbacks registered in Awake can recalibrate later. Update rotates each reading through the
 * stored matrix, then scales and clamps it.
 */
using UnityEngine;

public class AcceleroInput : MonoBehaviour
{
	public float xcal;
	public float ycal;
	public float x;
	private Matrix4x4 calibrationMatrix;
	private Vector3 val;
	private Vector3 wantedDeadzone = Vector3.zero;
	public bool vert=true;
	void  Awake (){
		GameGUI.RegisterP ("calibrateac", new GameGUI.GUIVal.valwithparam(calibrateAccelerometer));
		GameGUI.RegisterP ("setaccelo", new GameGUI.GUIVal.valwithparam(setaccelo));
	}
	public void calibarate(object[] o){
		xcal=Input.acceleration.x;
		ycal=Input.acceleration.y;
	}
	void calibrateAccelerometer (object[] obj){
		wantedDeadzone = Input.acceleration;
		Quaternion rotateQuaternion  = Quaternion.FromToRotation(Vector3.back, wantedDeadzone);
		Matrix4x4 matrix = Matrix4x4.TRS( Vector3.zero, rotateQuaternion, Vector3.one);
		// The inverse undoes the rotation that carries Vector3.back onto the captured reading.
		// Holding the device as it was at calibration therefore maps to about (0,0,-1), which
		// gives zero on x and y.
		calibrationMatrix = matrix.inverse;
		Debug.Log ("calibarating");
	}
	void setaccelo(object[] o){

	}
	Vector3 getAccelerometer(Vector3 accelerator)
	{
		
		return this.calibrationMatrix.MultiplyVector(accelerator);
	}
	
	// Use this for initialization
	void Start () {
		calibrateAccelerometer (null);
		setaccelo (null);
	}
	
	// Update is called once per frame
	void Update () {		
		val = getAccelerometer(Input.acceleration);
		// Values are doubled and then clamped. A calibrated x of 0.3 gives 0.6, and anything at or
		// beyond 0.5 saturates at 1.
		CrossInput.SetAxis("Horizontal",Mathf.Clamp(val.x*2,-1,1));
		if (vert) {
			CrossInput.SetAxis ("Vertical", Mathf.Clamp (val.y * 2, -1, 1));
		}
		CrossInput.SetAxis("Pitch",Mathf.Clamp(val.y*2,-1,1));
	}
}
