// Stand-in for the UnityScript runtime (UnityScript.Lang), which no registry
// serves: only the members that the scripts in src/ call.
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
}
