// Stand-in for the Unity engine's components, which can't be had here: Component, Behaviour,
// MonoBehaviour, Transform and the parts the scripts use (Renderer, Material, Animation, AudioSource,
// AudioClip, Camera, Collider, Texture2D). Nothing is drawn or heard; sounds are reported.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		internal virtual void copied() { }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			engine.step(coroutine);
			return coroutine;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float until;
	}

	public class Transform : Component
	{
		Vector3 place;
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return place; }
			set { move(value - place); }
		}

		void move(Vector3 offset)
		{
			place = place + offset;
			foreach (Transform child in children) child.move(offset);
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public int GetChildCount() { return children.Count; }

		/// <summary>
		/// A name containing '/' matches no child here, while Unity's Find treats it as a path down
		/// the hierarchy.
		/// </summary>
		public Transform Find(string name) { return children.Find(child => child.name == name); }

		public void LookAt(Vector3 target)
		{
			Vector3 way = target - place;
			float flat = (float)Math.Sqrt(way.x * way.x + way.z * way.z);
			rotation = Quaternion.Euler((float)(-Math.Atan2(way.y, flat) * 180 / Math.PI), (float)(Math.Atan2(way.x, way.z) * 180 / Math.PI), 0);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };

		internal override void copied()
		{
			materials = Array.ConvertAll(materials, material => new Material(material));
		}
	}

	public class Material
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color> { { "_Color", Color.white } };

		public Material() { }

		public Material(Material source) { colors = new Dictionary<string, Color>(source.colors); }

		public Color GetColor(string name) { Color color; colors.TryGetValue(name, out color); return color; }

		public void SetColor(string name, Color color) { colors[name] = color; }
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public class AnimationState
	{
		public float time;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				// Any name gets a state here, while Unity gives null for a clip the component
				// lacks.
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool Play() { return Play("default"); }

		/// <summary>
		/// Any name plays and returns true here, while Unity returns false for a clip it cannot
		/// play.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }

		/// <summary>
		/// Switches at once with no blend, unlike Unity, which fades over fadeLength.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { playing = animation; }

		public void Stop() { playing = null; }

		public void Rewind() { foreach (AnimationState state in states.Values) state.time = 0; }

		public void Rewind(string name) { this[name].time = 0; }

		internal override void copied() { states = new Dictionary<string, AnimationState>(); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying;

		public void Play()
		{
			// isPlaying stays true here until set otherwise, while Unity clears it when a
			// non-looping clip ends.
			isPlaying = true;
			engine.sound(clip, volume);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			engine.sound(clip, volume);
		}
	}

	public class Camera : Behaviour { }

	public class Collider : Component { }

	public class Texture2D : Object { }
}
