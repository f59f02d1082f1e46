// Stands in for the camera follow of an outside vehicle package that can't be had here: only what NewCamera
// calls, written from that caller.
using UnityEngine;

namespace EVP
{
	public class CameraSmoothFollow
	{
		public float distance = 10;
		public float height = 5;
		public float heightDamping = 2;

		// Run once a physics step: the camera stands distance behind the target, its height eases toward the
		// target's height plus height, and it looks at the target (plus the offset).
		public void Update (Transform camera, Transform target, Vector3 offset)
		{
			float wantedHeight = target.position.y + height;
			float currentHeight = Mathf.Lerp (camera.position.y, wantedHeight, heightDamping * Time.deltaTime);
			Vector3 behind = target.position - target.forward * distance;
			camera.position = new Vector3 (behind.x, currentHeight, behind.z);
			camera.LookAt (target.position + offset);
		}
	}
}
