// Stand-in for the Unity engine's player loop, not the engine: it steps one scene frame by frame
// (lifecycle calls, coroutines, messages, copying and destroying) for the host, the tests and the
// example, as ../shared/engine.md describes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
		internal static readonly HashSet<string> keys = new HashSet<string>();
		static readonly HashSet<string> pressed = new HashSet<string>();
		internal static System.Random random = new System.Random(1);
		internal static double now;
		static int frame;

		/// <summary>Destroys everything without calls, resets time, input, settings and the log.</summary>
		public static void Clear()
		{
			foreach (var g in objects) foreach (var c in g.components) c.destroyed = true;
			objects.ForEach(g => g.destroyed = true);
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			keys.Clear();
			pressed.Clear();
			random = new System.Random(1);
			now = 0;
			frame = 0;
			Time.deltaTime = 0;
			RenderSettings.ambientLight = default(Color);
			RenderSettings.skybox = null;
			Debug.log.Clear();
		}

		/// <summary>Makes Input.GetKeyDown(name) true during the next step.</summary>
		public static void PressKey(string name) { pressed.Add(name); }

		public static void SendFocus(bool focus)
		{
			foreach (var c in Live()) Call(c, "OnApplicationFocus", focus, true);
		}

		/// <summary>One frame: Start, FixedUpdate, bodies, Update, coroutines, then due destroys.</summary>
		public static void Step(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			now += deltaTime;
			keys.Clear();
			keys.UnionWith(pressed);
			pressed.Clear();
			var live = Live();
			foreach (var c in live.Where(Runs).Where(c => !c.started).ToArray())
			{
				c.started = true;
				Call(c, "Start", null, false);
			}
			// FixedUpdate runs exactly once per step, whatever the step's length, unlike the
			// engine, which runs it zero or more times on a fixed timestep.
			foreach (var c in live) if (Runs(c) && c.started) Call(c, "FixedUpdate", null, false);
			foreach (var b in live.OfType<Rigidbody>()) if (b && b.gameObject.activeInHierarchy) b.transform.position += b.velocity * deltaTime;
			// No LateUpdate follows Update here, unlike the engine's frame.
			foreach (var c in live) if (Runs(c) && c.started) Call(c, "Update", null, false);
			foreach (var r in routines.ToArray())
				if (!r.done && frame > r.frame && now >= r.until - 1e-6) Resume(r);
			foreach (var d in doomed.ToArray())
				if (now >= d.at - 1e-6)
				{
					doomed.Remove(d);
					Teardown(d.obj);
				}
		}

		/// <summary>The components of every active object, taken now.</summary>
		internal static Component[] Live() { return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToArray(); }

		/// <summary>The fields a component's own type declares below Component, public or not.</summary>
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (var t = type; t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					yield return f;
		}

		static bool Runs(Component c) { return c is MonoBehaviour m && m && m.enabled && m.gameObject.activeInHierarchy; }

		/// <summary>The methods of that name declared nearest to the component's own type, public or not.</summary>
		static MethodInfo[] Methods(Type type, string name)
		{
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name).ToArray();
				if (found.Length > 0) return found;
			}
			return new MethodInfo[0];
		}

		/// <summary>Calls the method by name; one returning IEnumerator is started as a coroutine. False when there is none.</summary>
		internal static bool Call(Component c, string name, object value, bool hasValue)
		{
			if (!(c is MonoBehaviour mb)) return false;
			var methods = Methods(c.GetType(), name);
			var method = hasValue ? methods.FirstOrDefault(m => m.GetParameters().Length == 1 && (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value))) : null;
			method = method ?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (method == null) return false;
			try
			{
				var result = method.Invoke(c, method.GetParameters().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator routine) Run(mb, routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		internal static void Send(GameObject g, string name, object value, bool hasValue, SendMessageOptions options)
		{
			if (!g.activeInHierarchy) return;
			bool found = false;
			foreach (var c in g.components.ToArray()) found |= Call(c, name, value, hasValue);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Coroutine { owner = owner, routine = routine };
			routines.Add(r);
			Resume(r);
			return r;
		}

		static void Resume(Coroutine r)
		{
			bool more;
			try
			{
				more = r.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				more = false;
			}
			if (r.done) return;
			if (!more)
			{
				Stop(x => x == r);
				return;
			}
			r.frame = frame;
			// Any yield other than WaitForSeconds just waits one frame, a nested IEnumerator or
			// Coroutine included, unlike the engine, which waits for a yielded coroutine to
			// finish.
			r.until = r.routine.Current is WaitForSeconds w ? now + w.seconds : 0;
		}

		internal static void Stop(Predicate<Coroutine> which)
		{
			foreach (var r in routines.Where(r => which(r))) r.done = true;
			routines.RemoveAll(which);
		}

		internal static Component Add(GameObject g, Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			Fill(c);
			c.owner = g;
			if (type.Namespace == "UnityEngine.UI" && !(g.transform is RectTransform))
				new RectTransform().Replace(g.transform);
			g.components.Add(c);
			if (g.activeInHierarchy) Wake(c);
			return c;
		}

		/// <summary>As scene loading does, serialized strings, arrays and lists left null start empty.</summary>
		static void Fill(Component c)
		{
			foreach (var f in Fields(c.GetType()))
			{
				if (f.GetValue(c) != null || f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
				var ft = f.FieldType;
				if (ft == typeof(string)) f.SetValue(c, "");
				else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
			}
		}

		static void Wake(Component c)
		{
			if (!c) return;
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake", null, false);
			}
			if (c is Behaviour b && b && b.enabled) Call(c, "OnEnable", null, false);
		}

		/// <summary>Runs a change, then wakes or disables every object below g whose activeInHierarchy it turned.</summary>
		internal static void Transition(GameObject g, Action change)
		{
			var tree = g.Tree().ToList();
			var before = tree.Select(x => x.activeInHierarchy).ToList();
			change();
			for (int i = 0; i < tree.Count; i++)
			{
				var x = tree[i];
				if (x.activeInHierarchy == before[i]) continue;
				if (x.activeInHierarchy)
				{
					foreach (var c in x.components.ToArray()) Wake(c);
				}
				else
				{
					foreach (var c in x.components.ToArray())
						if (c is Behaviour b && b.enabled) Call(c, "OnDisable", null, false);
					Stop(r => r.owner.owner == x);
				}
			}
		}

		internal static void Teardown(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				foreach (var child in g.transform.children.ToArray()) Teardown(child.gameObject);
				bool active = g.activeInHierarchy;
				foreach (var c in g.components.ToArray()) Kill(c, active);
				g.transform.parent?.children.Remove(g.transform);
				objects.Remove(g);
			}
			else if (o is Component c)
			{
				c.owner.components.Remove(c);
				Kill(c, c.owner.activeInHierarchy);
			}
			o.destroyed = true;
		}

		static void Kill(Component c, bool active)
		{
			if (active && c is Behaviour b && b.enabled) Call(c, "OnDisable", null, false);
			if (c.awoken) Call(c, "OnDestroy", null, false);
			c.destroyed = true;
			Stop(r => r.owner == c);
		}

		/// <summary>Instantiate: a deep copy of a GameObject (or of a component's object), woken when active.</summary>
		internal static Object Copy(Object original, Vector3? position)
		{
			if (original is Component component)
			{
				var copy = (GameObject)Copy(component.gameObject, position);
				return copy.components[component.gameObject.components.IndexOf(component)];
			}
			// A copied material keeps its name, unlike the engine, which appends "(Clone)" to the
			// name of every instantiated object.
			if (original is Material material) return new Material(material);
			var source = (GameObject)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var root = Clone(source, null, map);
			foreach (var pair in map.ToArray())
				if (pair.Key is Component c)
					foreach (var f in Fields(c.GetType()))
						if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(pair.Value, Remap(f.GetValue(c), map));
			root.name = source.name + "(Clone)";
			root.transform.position = position ?? source.transform.position;
			if (root.activeInHierarchy)
				foreach (var g in root.Tree().ToArray()) foreach (var c in g.components.ToArray()) Wake(c);
			return root;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name) { activeFlag = source.activeFlag };
			map[source] = copy;
			foreach (var c in source.components)
			{
				var n = c is Transform && !(c is RectTransform) ? copy.transform : (Component)Activator.CreateInstance(c.GetType());
				n.owner = copy;
				if (n is RectTransform rect) rect.Replace(copy.transform);
				else if (n != copy.transform) copy.components.Add(n);
				map[c] = n;
			}
			copy.transform.up = parent;
			parent?.children.Add(copy.transform);
			foreach (var child in source.transform.children) Clone(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>References into the copied tree point to the copy; arrays and lists are new.</summary>
		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out var mapped)) return mapped;
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
