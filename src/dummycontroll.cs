using UnityEngine;

public class dummycontroll : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        var y = CrossInput.vertical;
        var x = CrossInput.horizontal;
        // Keeps only the camera's yaw angle, so its pitch and roll never tilt movement.
        var yaw = Vector3.Project(Camera.main.transform.eulerAngles, Vector3.up);
        Debug.Log(yaw);
        var direction = Quaternion.Euler(yaw) * new Vector3(x, 0, y);
        // With no input held the heading is kept, as a zero direction has none.
        if (direction.magnitude > 0)
            transform.forward = direction;
        

    }
}
