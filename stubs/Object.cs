// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour), not the engine: only what the scripts in src/ call, written from their needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string objectName;

		public string name
		{
			get { return this is Component c ? c.gameObject.objectName : objectName; }
			set { if (this is Component c) c.gameObject.objectName = value; else objectName = value; }
		}

		/// <summary>A destroyed object counts as null, as in the engine.</summary>
		public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null) && !exists.destroyed; }
		public static bool operator ==(Object x, Object y) { return (x || y) ? ReferenceEquals(x, y) : true; }
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Scene.Copy(original, null); }
		/// <summary>
		/// The rotation is ignored, unlike the engine, which gives it to the copy.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Scene.Copy(original, position); }
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Scene.doomed.Add((obj, Scene.now + t)); }
		public static void DestroyImmediate(Object obj) { Scene.Teardown(obj); }

		public static Object FindObjectOfType(Type type)
		{
			return Scene.Live().FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { owner = this });
			Scene.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy { get { return activeFlag && (transform.up == null || transform.up.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value != activeFlag) Scene.Transition(this, () => activeFlag = value);
		}

		/// <summary>This object, then its children depth first.</summary>
		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (var child in transform.children.ToArray())
				foreach (var g in child.gameObject.Tree()) yield return g;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren<Component>(false).Where(type.IsInstanceOfType).ToArray(); }
		public T AddComponent<T>() where T : Component { return (T)Scene.Add(this, typeof(T)); }

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Scene.Send(this, methodName, null, false, options);
		}
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Scene.Send(this, methodName, value, true, options);
		}

		public static GameObject Find(string name) { return Scene.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;
		[NonSerialized] internal bool awoken, started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(false); }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (value == on) return;
				on = value;
				if (owner.activeInHierarchy) Scene.Call(this, value ? "OnEnable" : "OnDisable", null, false);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Scene.Run(this, routine); }
		public void StopAllCoroutines() { Scene.Stop(r => r.owner == this); }
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>Marks a private field that scene loading fills.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal double until;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Time
	{
		/// <summary>
		/// Scene.Step sets this to the step's length and never scales it: there is no timeScale or
		/// separate fixed step here, unlike the engine.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Scene.now; } }
	}

	public class Input
	{
		/// <summary>
		/// True only during the step after Scene.PressKey named the key. Any string is accepted,
		/// unlike the engine, which throws on an unknown key name.
		/// </summary>
		public static bool GetKeyDown(string name) { return Scene.keys.Contains(name); }
	}

	public class Debug
	{
		/// <summary>Every line logged since the scene was cleared; errors start with "Error: ".</summary>
		public static readonly List<string> log = new List<string>();

		public static void Log(object message) { Write("" + message); }
		public static void LogError(object message) { Write("Error: " + message); }
		static void Write(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}
	}
}
