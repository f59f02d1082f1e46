/*
 * Drives "Horizontal" from raw tilt x, doubled, and zeroes any reading under 0.03.
 */
using UnityEngine;

public class Accelerometer : MonoBehaviour {

	void  Awake (){

	}
	void  Update (){
		float inputx = Input.acceleration.x;
		if (Mathf.Abs(inputx) < 0.03f)
			CrossInput.SetAxis("Horizontal",0f);
		else
			CrossInput.SetAxis("Horizontal",inputx*2);
	}

}
