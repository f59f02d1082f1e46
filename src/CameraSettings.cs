/*
 * A context-menu helper that fills FixedPoints with the children of child "CameraPoses", in order.
 * Without that child the array stays unchanged.
 */
using UnityEngine;

public class CameraSettings : MonoBehaviour {
	public Transform[] FixedPoints;

	[ContextMenu("Set points")]
	public void AutoSet(){
		Transform t = transform.Find("CameraPoses");
		if(t){
			FixedPoints=new Transform[t.childCount];
			for(int i=0; i<FixedPoints.Length;i++){
				FixedPoints[i]=t.GetChild (i);
			}
		}
	}
}
