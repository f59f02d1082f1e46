using UnityEngine;

[System.Serializable]
public struct Wheel
{
	public WheelCollider collider;
	public Transform transform;
}

// A land vehicle: every frame each wheel is handed to UpdateWheel, which a vehicle overrides to drive and pose it.
public class SimpleLand : MonoBehaviour
{
	public Wheel[] wheels = new Wheel[0];
	public float Torque = 100;
	protected Rigidbody rigidbody;

	public virtual void Awake ()
	{
		rigidbody = GetComponent<Rigidbody> ();
	}

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		for (int i = 0; i < wheels.Length; i++)
			UpdateWheel (ref wheels [i]);
	}

	public virtual void FixedUpdate ()
	{
	}

	public virtual void UpdateWheel (ref Wheel w)
	{
	}
}
