// Stands in for the Unity engine's physics: not the engine, only what the game's scripts call. A plain body
// with gravity and drag, no collisions; torque turns it as a body whose inertia equals its mass.
namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration }

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public class Rigidbody : Component
	{
		public float mass = 1, drag, angularDrag = 0.05f;
		public Vector3 velocity, angularVelocity, centerOfMass;
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += (mode == ForceMode.Force ? force / mass : force) * Time.deltaTime;
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += (mode == ForceMode.Force ? torque / mass : torque) * Time.deltaTime;
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			AddForce(force);
			AddTorque(Vector3.Cross(position - transform.TransformPoint(centerOfMass), force));
		}
		internal void Step(float dt)
		{
			velocity = (velocity + Physics.gravity * dt) * Mathf.Max(0, 1 - drag * dt);
			angularVelocity *= Mathf.Max(0, 1 - angularDrag * dt);
			transform.position += velocity * dt;
			transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public class WheelCollider : Component
	{
		public float motorTorque, brakeTorque;
		public void GetWorldPose(out Vector3 pos, out Quaternion quat)
		{
			pos = transform.position;
			quat = transform.rotation;
		}
	}
}
