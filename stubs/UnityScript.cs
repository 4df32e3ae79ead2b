// Stand-in for the UnityScript runtime (UnityScript.Lang, Boo.Lang.Runtime), which no registry
// serves: only the members that the scripts in src/ call.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	/// <summary>A growable list of objects.</summary>
	public class Array : CollectionBase
	{
		public Array(params object[] items) { foreach (var item in items) List.Add(item); }

		public int length
		{
			get { return Count; }
			set { while (Count > value) RemoveAt(Count - 1); while (Count < value) List.Add(null); }
		}

		public object this[int index] { get { return List[index]; } set { List[index] = value; } }
	}

	public class Extensions
	{
		public static int get_length(System.Array a) { return a.Length; }
	}

	public class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj) { return ((IEnumerable)obj).GetEnumerator(); }

		/// <summary>Writes a loop's element back; class elements need nothing.</summary>
		public static void Update(IEnumerator e, object newValue) { }
	}
}

namespace Boo.Lang.Runtime
{
	public class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
		}
	}
}
