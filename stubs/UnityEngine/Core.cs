// Stands in for the Unity engine's objects, components, transforms and lifecycle: not the engine, only what
// the game's scripts call. Engine.Frame, which the engine has no call for, runs one frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None, HideInHierarchy }

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		public HideFlags hideFlags;
		public static implicit operator bool(Object o) => o != null && !o.destroyed;
		// Destroys at once, where the engine waits for the end of the frame.
		public static void Destroy(Object o)
		{
			if (o is GameObject g)
			{
				foreach (Transform t in g.transform.Tree().ToArray())
				{
					foreach (Component c in t.gameObject.components.ToArray())
						Destroy(c);
					t.gameObject.destroyed = true;
				}
				g.transform.parent = null;
			}
			else if (o is Component c)
			{
				bool was = c is Behaviour b && b.isActiveAndEnabled;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				(c as Behaviour)?.Refresh(was);
			}
			o.destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.GetComponent<T>() is T c)
					return c;
			return default;
		}
		/// <summary>
		/// Inactive objects are searched too, unlike Unity, whose GetComponentInChildren and
		/// GetComponentsInChildren skip them unless told to include them.
		/// </summary>
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => transform.Tree().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, started;
		public bool enabled
		{
			get => on;
			set
			{
				bool was = isActiveAndEnabled;
				on = value;
				Refresh(was);
			}
		}
		public bool isActiveAndEnabled => on && !destroyed && gameObject.activeInHierarchy;
		internal void Refresh(bool was)
		{
			if (!awoken && !destroyed && gameObject.activeInHierarchy)
			{
				awoken = true;
				Call("Awake");
			}
			if (isActiveAndEnabled != was)
				Call(was ? "OnDisable" : "OnEnable");
		}
		internal void Call(string method)
		{
			for (Type t = GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (m != null)
				{
					((Action)m.CreateDelegate(typeof(Action), this))();
					return;
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour { }

	public class Camera : Behaviour
	{
		// The first enabled camera, where the engine looks for the one tagged MainCamera.
		public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.isActiveAndEnabled);
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;
		public Transform transform { get; }
		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			(c as Behaviour)?.Refresh(false);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value)
		{
			Behaviour[] all = transform.GetComponentsInChildren<Behaviour>();
			bool[] was = all.Select(b => b.isActiveAndEnabled).ToArray();
			active = value;
			for (int i = 0; i < all.Length; i++)
				all[i].Refresh(was[i]);
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		// Keeps the world position and rotation, as the engine does.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		internal IEnumerable<Transform> Tree() => children.SelectMany(c => c.Tree()).Prepend(this);
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Only a direct child's exact name matches here, unlike Unity, whose Find also follows a
		/// path of names joined by slashes.
		/// </summary>
		public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
		public Vector3 position
		{
			get => parent ? parent.TransformPoint(localPosition) : localPosition;
			set => localPosition = parent ? parent.InverseTransformPoint(value) : value;
		}
		public Quaternion rotation
		{
			get => parent ? parent.rotation * localRotation : localRotation;
			set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;
		public void Translate(Vector3 v) => position += rotation * v;
		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self)
				localRotation = localRotation * Quaternion.Euler(x, y, z);
			else
				rotation = Quaternion.Euler(x, y, z) * rotation;
		}
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
		public Vector3 TransformPoint(Vector3 p)
		{
			p.Scale(localScale);
			p = localPosition + localRotation * p;
			return parent ? parent.TransformPoint(p) : p;
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			p = Quaternion.Inverse(localRotation) * ((parent ? parent.InverseTransformPoint(p) : p) - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}
		public Vector3 TransformVector(Vector3 v) => TransformPoint(v) - TransformPoint(Vector3.zero);
		public Vector3 InverseTransformVector(Vector3 v) => InverseTransformPoint(v) - InverseTransformPoint(Vector3.zero);
	}

	public static class Resources
	{
		/// <summary>
		/// Only components on live objects are searched, so GameObject or an asset type such as
		/// Material gives an empty array here, where Unity also returns game objects and loaded
		/// assets.
		/// </summary>
		public static Object[] FindObjectsOfTypeAll(Type type) => Engine.Live<Component>().Where(type.IsInstanceOfType).ToArray();
	}

	// The engine's own loop, which the game does not call: each frame runs Start once before a behaviour's
	// first update, then FixedUpdate, one physics step, Update and LateUpdate.
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static T[] Live<T>() => objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<T>()).ToArray();
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			objects.RemoveAll(o => o.destroyed);
			foreach (Behaviour b in Live<Behaviour>())
				if (b.isActiveAndEnabled && !b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			Run("FixedUpdate");
			foreach (Rigidbody r in Live<Rigidbody>())
				if (r.gameObject.activeInHierarchy)
					r.Step(deltaTime);
			Run("Update");
			Run("LateUpdate");
		}
		static void Run(string method)
		{
			foreach (Behaviour b in Live<Behaviour>())
				if (b.started && b.isActiveAndEnabled)
					b.Call(method);
		}
	}
}
