// Stands in for the Unity engine's sound, animation and rendering: not the engine, only what the game's
// scripts call, as plain data with nothing played or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, where Unity clears it when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public struct AnimatorStateInfo
	{
		public float speed;
	}

	public class Animator : Component
	{
		public float speed = 1;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { speed = speed };
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public bool isPlaying { get; private set; }
		public AnimationState this[string name]
		{
			get
			{
				// An unknown name makes a new state here; Unity gives null.
				states.TryAdd(name, new AnimationState());
				return states[name];
			}
		}
		public bool Play() => isPlaying = true;
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public void SetColor(string name, Color value) => colors[name] = value;
		public Color GetColor(string name) => colors.GetValueOrDefault(name);
	}

	public class MeshRenderer : Component
	{
		public Material[] materials = new Material[0];
	}
}
