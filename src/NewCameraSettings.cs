/*
 * A per-vehicle list of camera modes read by NewCamera. NextCam advances and wraps, and GetCam
 * returns the current entry. An empty list removes the component in Start.
 */
using UnityEngine;

public class NewCameraSettings : MonoBehaviour
{
	[System.Serializable]
	public struct CameraSetting{
		public CameraType type;
		public Transform container;
	}
	public CameraSetting[] settings;
	[System.NonSerialized]
	public int currindex;

	// Use this for initialization
	void Start ()
	{
		if(settings.Length==0)
			Destroy(this);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public CameraSetting NextCam(){
		currindex++;
		// With 3 settings, successive calls return indices 1, 2, 0, 1, and so on.
		if(currindex>=settings.Length)
			currindex=0;
		return settings[currindex];
	}
	public CameraSetting GetCam(){
		return settings[currindex];
	}
}
