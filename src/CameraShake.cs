/*
 * Jitters the camera by a random offset that decays over time. The static instance lets any code
 * start a shake through Shake.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public static CameraShake instance;
	public float shake;
	public Vector3 lpos=new Vector3();
	// Use this for initialization
	void Start ()
	{
	instance = this;
		Shake (0.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	void LateUpdate(){
		if (shake > 0) {
			Vector3 ran = Random.insideUnitSphere * shake * Time.deltaTime*10;
			// Moving by the difference from last frame's offset keeps shakes from accumulating.
			// Once shake falls below zero, the last offset is undone, so the camera returns to
			// rest.
			transform.Translate (ran - lpos);
			lpos = ran;
			shake -= Time.deltaTime * 1.5f;
			if (shake < 0) {
				transform.Translate(-lpos);
				lpos = Vector3.zero;
			}
		}
	}
	public static void Shake(float d){
		if (!instance)
			return;
		instance.shake = d;
	}
}
