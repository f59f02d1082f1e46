/*
 * Camera that rides a named child of poses. The static SetCam acts through the last started
 * instance and falls back to "Default" when the name is missing. LateUpdate places the camera at
 * the pose and aims it 50 units along the pose's forward.
 */
using UnityEngine;

public class StarterCam : MonoBehaviour
{
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public Transform poses;
	static StarterCam instance;
	Transform target;
	// Use this for initialization
	void Start ()
	{
		instance = this;
	}
	
	void LateUpdate ()
	{
		if (!target)
			return;
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		transform.position = target.position;
		// x and z snap to the pose, while height lags it at heightDamping × deltaTime per frame.
		transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);
		transform.LookAt (target.position + target.forward * 50);
	}

	public static void SetCam(string name){
		// Calls made before Start has run are ignored.
		if (!instance)
			return;
		Transform t = instance.poses.Find (name);
		if (t) {
			instance.target=t;
		} else {
			instance.target=instance.poses.Find("Default");
		}
	}
}
