// Stand-in for the Unity engine's player loop and services, which can't be had here: Input, Screen,
// Time, GUI, Debug, Application, PlayerPrefs (in memory), Resources (files under Resources/ beside
// the assembly) and WaitForSeconds. The class engine is the host's side: it runs frames, takes keys
// and clicks, loads levels through the host's loader and keeps what the engine reports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> destroys = new List<Object>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static HashSet<KeyCode> pressing = new HashSet<KeyCode>(), releasing = new HashSet<KeyCode>();
		internal static string clicking, clicked;
		internal static int level = -1;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static List<string> reports = new List<string>();
		public static bool echo = true;
		public static Action<int> loader;
		internal static int frameCount;
		public static List<(string text, Color color, Color contentColor)> buttons = new List<(string, Color, Color)>();
		public static List<string> labels = new List<string>();

		public static void frames(int count)
		{
			for (int i = 0; i < count; i++) frame();
		}

		public static void frame()
		{
			down = pressing; up = releasing;
			pressing = new HashSet<KeyCode>(); releasing = new HashSet<KeyCode>();
			held.UnionWith(down); held.ExceptWith(up);
			clicked = clicking; clicking = null;
			for (List<MonoBehaviour> waiting = scripts(false); waiting.Count > 0; waiting = scripts(false))
				foreach (MonoBehaviour script in waiting)
				{
					if (!script.enabled) continue;
					script.started = true;
					object result = call(script, "Start");
					if (result is IEnumerator) script.StartCoroutine((IEnumerator)result);
				}
			foreach (MonoBehaviour script in scripts(true)) call(script, "Update");
			foreach (Coroutine coroutine in coroutines.ToArray())
				if (coroutine.frame < frameCount && coroutine.until <= Time.time) step(coroutine);
			buttons.Clear(); labels.Clear();
			GUI.color = GUI.contentColor = Color.white;
			// OnGUI runs once per frame here, while Unity calls it several times a frame, for
			// layout, repaint and input events.
			foreach (MonoBehaviour script in scripts(true)) call(script, "OnGUI");
			clicked = null;
			foreach (Object gone in destroys.ToArray())
			{
				if (gone is GameObject) ((GameObject)gone).destroy();
				else if (gone is Component && ((Component)gone).gameObject.parts.Remove((Component)gone)) call((Component)gone, "OnDisable");
			}
			destroys.Clear();
			if (level >= 0)
			{
				foreach (GameObject gone in scene.ToArray()) gone.destroy();
				coroutines.Clear();
				Application.loadedLevel = level;
				level = -1;
				report("level " + Application.loadedLevel);
				if (loader != null) loader(Application.loadedLevel);
			}
			// Time advances by a fixed deltaTime each frame here, while Unity's frame time varies.
			Time.time += Time.deltaTime;
			frameCount++;
		}

		static List<MonoBehaviour> scripts(bool started)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject o in scene.ToArray())
				if (o.activeInHierarchy)
					foreach (Component part in o.parts.ToArray())
						if (part is MonoBehaviour && ((MonoBehaviour)part).enabled && ((MonoBehaviour)part).started == started) found.Add((MonoBehaviour)part);
			return found;
		}

		internal static void step(Coroutine coroutine)
		{
			coroutines.Remove(coroutine);
			// Only destruction ends a coroutine here. Unity also stops a behaviour's coroutines
			// when its object is deactivated.
			if (coroutine.owner.destroyed || coroutine.owner.gameObject.destroyed) return;
			bool more;
			try { more = coroutine.routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e.ToString()); return; }
			if (!more) return;
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.frame = frameCount;
			coroutine.until = wait == null ? 0 : Time.time + wait.seconds;
			coroutines.Add(coroutine);
		}

		internal static MethodInfo method(Type type, string name, bool withvalue)
		{
			string key = type.FullName + "." + name + withvalue;
			if (!methods.ContainsKey(key))
			{
				MethodInfo chosen = null;
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters().Length <= 1 && (chosen == null || m.GetParameters().Length == (withvalue ? 1 : 0))) chosen = m;
				methods[key] = chosen;
			}
			return methods[key];
		}

		internal static object call(Component part, string name)
		{
			MethodInfo m = method(part.GetType(), name, false);
			return m == null || m.GetParameters().Length > 0 ? null : invoke(part, m, new object[0]);
		}

		internal static object invoke(Component part, MethodInfo m, object[] args)
		{
			try { return m.Invoke(part, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); return null; }
			catch (ArgumentException e) { Debug.LogError(e.Message); return null; }
		}

		internal static object convert(object value, Type type)
		{
			if (value is IConvertible && !(value is string) && type.IsPrimitive) return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			return value;
		}

		internal static void report(string line)
		{
			reports.Add(line);
			if (echo) Console.WriteLine(line);
		}

		internal static void sound(AudioClip clip, float volume)
		{
			report("sound " + (clip == null ? "(none)" : clip.name) + " " + volume.ToString(CultureInfo.InvariantCulture));
		}

		public static void press(KeyCode key) { pressing.Add(key); }

		public static void release(KeyCode key) { releasing.Add(key); }

		public static void click(string text) { clicking = text; }

		public static Dictionary<string, object> prefs { get { return PlayerPrefs.values; } }

		public static GameObject find(string name)
		{
			return scene.Find(o => o.name == name);
		}

		public static Component[] components(GameObject o)
		{
			return o.parts.ToArray();
		}

		public static void reset()
		{
			foreach (GameObject gone in scene.ToArray()) gone.destroy();
			scene.Clear(); destroys.Clear(); coroutines.Clear(); reports.Clear(); buttons.Clear(); labels.Clear();
			held.Clear(); pressing.Clear(); releasing.Clear(); down.Clear(); up.Clear();
			clicking = null; level = -1; frameCount = 0;
			PlayerPrefs.values.Clear();
			Resources.loaded.Clear();
			Random.dice = new System.Random(0);
			Time.time = 0; Time.deltaTime = 1f / 60; Screen.width = 1280; Screen.height = 800;
			Application.loadedLevel = 0;
		}
	}

	public enum KeyCode { A, D, S, W, X, Z, Space, LeftShift, Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return engine.down.Contains(key); }

		public static bool GetKeyUp(KeyCode key) { return engine.up.Contains(key); }

		public static bool GetKey(KeyCode key) { return engine.held.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public static class Time
	{
		public static float deltaTime = 1f / 60;
		public static float time;
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle(), box = new GUIStyle(), button = new GUIStyle();
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static Color contentColor = Color.white;
		public static GUISkin skin = new GUISkin();

		public static bool Button(Rect position, string text)
		{
			engine.buttons.Add((text, color, contentColor));
			// A button is clicked by its text, not its position. Only the first button drawn with
			// the clicked text in that frame returns true.
			if (engine.clicked != text) return false;
			engine.clicked = null;
			return true;
		}

		public static void Label(Rect position, string text)
		{
			engine.labels.Add(text);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { engine.report("log " + message); }

		public static void LogError(object message) { engine.report("error " + message); }
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index) { engine.level = index; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary and are lost when the process ends, while Unity
		/// keeps them in storage.
		/// </summary>
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		static T get<T>(string key, T otherwise)
		{
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : otherwise;
		}

		public static int GetInt(string key) { return get(key, 0); }

		public static float GetFloat(string key) { return get(key, 0f); }

		public static string GetString(string key) { return get(key, ""); }

		public static void SetInt(string key, int value) { values[key] = value; }

		public static void SetFloat(string key, float value) { values[key] = value; }

		public static void SetString(string key, string value) { values[key] = value; }

		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string key = path.ToLowerInvariant();
			if (!loaded.ContainsKey(key) && Directory.Exists(folder))
				foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
				{
					string relative = Path.ChangeExtension(Path.GetRelativePath(folder, file), null).Replace('\\', '/');
					if (relative.ToLowerInvariant() != key) continue;
					string name = Path.GetFileNameWithoutExtension(file);
					// Only .wav and .prefab files load here. Any other file type gives null, while
					// Unity loads textures, text and other assets too.
					if (file.EndsWith(".wav")) loaded[key] = new AudioClip { name = name };
					if (file.EndsWith(".prefab")) loaded[key] = new GameObject(name, false);
				}
			Object found;
			return loaded.TryGetValue(key, out found) && systemTypeInstance.IsInstanceOfType(found) ? found : null;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
