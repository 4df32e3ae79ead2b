// Stand-in for the Unity engine's Transform and RectTransform, not the engine: a parent's position
// is added to the local one; its rotation and scale are not applied.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Vector3 local;
		Vector3 scale = Vector3.one;
		Vector3 angles;
		[NonSerialized] internal Transform up;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 localEulerAngles { get { return angles; } set { angles = value; } }

		public Vector3 position
		{
			get { return up ? up.position + local : local; }
			set { local = up ? value - up.position : value; }
		}

		public Transform parent { get { return up; } set { SetParent(value); } }

		public Transform root { get { return up ? up.root : this; } }

		/// <summary>Keeps the world position, as the engine does.</summary>
		public void SetParent(Transform p)
		{
			var world = position;
			Scene.Transition(gameObject, () =>
			{
				up?.children.Remove(this);
				up = p;
				p?.children.Add(this);
			});
			position = world;
		}

		/// <summary>The facing given by the angles: yaw on y, pitch on x.</summary>
		public Vector3 forward
		{
			get
			{
				float pitch = angles.x * Mathf.Deg2Rad, yaw = angles.y * Mathf.Deg2Rad;
				return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
			}
			set
			{
				float length = value.magnitude;
				if (length == 0) return;
				angles = new Vector3((float)(-Math.Asin(value.y / length) / Mathf.Deg2Rad), (float)(Math.Atan2(value.x, value.z) / Mathf.Deg2Rad), 0);
			}
		}

		public void LookAt(Vector3 worldPosition) { forward = worldPosition - position; }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		/// <summary>Takes the place of old on its object, with its values, parent and children.</summary>
		internal void Replace(Transform old)
		{
			owner = old.owner;
			owner.components[0] = this;
			local = old.local;
			scale = old.scale;
			angles = old.angles;
			up = old.up;
			if (up) up.children[up.children.IndexOf(old)] = this;
			children.AddRange(old.children);
			children.ForEach(c => c.up = this);
			old.destroyed = true;
		}
	}

	public sealed class RectTransform : Transform
	{
		/// <summary>Its size is set by the host, as layout would.</summary>
		public Rect rect { get; set; }
	}
}
