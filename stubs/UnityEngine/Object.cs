// Stand-in for the Unity engine (UnityEngine.Object and GameObject), which can't be had here:
// the scene's objects, their components, messages, tags, copying and destroying.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectname;
		internal bool destroyed;

		public virtual string name { get { return objectname; } set { objectname = value; } }

		public static void Destroy(Object obj)
		{
			if (obj != null) engine.destroys.Add(obj);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The cast means only a GameObject can be copied here; Unity also accepts a component,
			// clones its GameObject and returns the matching component of the clone.
			GameObject copy = ((GameObject)original).copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}
	}

	public class GameObject : Object
	{
		string tagname = "Untagged";
		// As in Unity, an empty tag is not defined, and setting it throws.
		public string tag { get { return tagname; } set { if (value == "") throw new Exception("Tag:  is not defined."); tagname = value; } }
		public int layer;
		public Transform transform;
		internal List<Component> parts = new List<Component>();
		bool self = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inscene)
		{
			this.name = name;
			transform = (Transform)attach(new Transform());
			if (inscene) engine.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return self; } }

		public bool active { get { return self; } set { self = value; } }

		public void SetActive(bool value) { self = value; }

		internal bool activeInHierarchy
		{
			get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		Component attach(Component part)
		{
			part.gameObject = this;
			parts.Add(part);
			return part;
		}

		public Component AddComponent(Type type)
		{
			Component part = attach((Component)Activator.CreateInstance(type));
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (field.GetValue(part) != null || !(field.IsPublic || field.IsDefined(typeof(SerializeField), true))) continue;
				if (field.FieldType == typeof(string)) field.SetValue(part, "");
				else if (field.FieldType.IsArray) field.SetValue(part, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>)) field.SetValue(part, Activator.CreateInstance(field.FieldType));
			}
			// Only OnEnable is sent to the new component; Unity also runs Awake on it when it is
			// added.
			engine.call(part, "OnEnable");
			return part;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return parts.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			if (activeInHierarchy) found.AddRange(parts.FindAll(type.IsInstanceOfType));
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren(type));
			return found.ToArray();
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			if (!receive(methodName, value)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName)
		{
			BroadcastMessage(methodName, null);
		}

		public void BroadcastMessage(string methodName, object value)
		{
			if (!broadcast(methodName, value)) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		bool broadcast(string methodName, object value)
		{
			bool found = receive(methodName, value);
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeInHierarchy) found |= child.gameObject.broadcast(methodName, value);
			return found;
		}

		bool receive(string methodName, object value)
		{
			bool found = false;
			if (!activeInHierarchy) return false;
			foreach (Component part in parts.ToArray())
			{
				MethodInfo method = part is MonoBehaviour ? engine.method(part.GetType(), methodName, value != null) : null;
				if (method == null) continue;
				found = true;
				object[] args = new object[method.GetParameters().Length];
				if (args.Length == 1) args[0] = engine.convert(value, method.GetParameters()[0].ParameterType);
				object result = engine.invoke(part, method, args);
				if (result is IEnumerator) ((MonoBehaviour)part).StartCoroutine((IEnumerator)result);
			}
			return found;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return engine.scene.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return engine.scene.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		internal GameObject copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, layer = layer, self = self };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = parent;
			foreach (Component part in parts)
			{
				if (part is Transform) continue;
				Component twin = copy.attach((Component)Activator.CreateInstance(part.GetType()));
				for (Type type = part.GetType(); type != typeof(Component); type = type.BaseType)
					if (type != typeof(MonoBehaviour))
						foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							field.SetValue(twin, field.GetValue(part));
				twin.copied();
			}
			foreach (Transform child in transform.children) child.gameObject.copy(copy.transform);
			return copy;
		}

		internal void destroy()
		{
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.destroy();
			// OnDisable is the only message sent on destroy here; Unity follows it with OnDestroy.
			foreach (Component part in parts) engine.call(part, "OnDisable");
			destroyed = true;
			transform.parent = null;
			engine.scene.Remove(this);
		}
	}
}
