// Stand-in for the Unity engine's rendering, particle, light, camera, animation and physics
// components, not the engine: they hold the state that the scripts set and read, for the host to
// see; nothing is drawn or simulated beyond a Rigidbody moving by its velocity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			values = new Dictionary<string, object>(source.values);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		public bool HasProperty(string name) { return values.ContainsKey(name); }
		public void SetColor(string name, Color value) { values[name] = value; }
		public Color GetColor(string name) { return values.TryGetValue(name, out var v) ? (Color)v : default(Color); }
		public void SetFloat(string name, float value) { values[name] = value; }
		public float GetFloat(string name) { return values.TryGetValue(name, out var v) ? (float)v : 0; }
		public void SetTexture(string name, Texture value) { values[name] = value; }
		public Texture GetTexture(string name) { return values.TryGetValue(name, out var v) ? (Texture)v : null; }
		public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
		public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out var v) ? v : Vector2.zero; }
	}

	public class Texture : Object { }
	public sealed class Texture2D : Texture { }
	public sealed class Sprite : Object { }

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public sealed class RenderSettings : Object
	{
		public static Color ambientLight { get; set; }
		public static Material skybox { get; set; }
	}

	public class Renderer : Component
	{
		Material[] slots = new Material[1];
		[NonSerialized] readonly HashSet<Material> own = new HashSet<Material>();

		/// <summary>The renderer's materials as assigned, not copied.</summary>
		public Material sharedMaterial { get { return slots[0]; } set { slots = new[] { value }; } }
		public Material[] sharedMaterials { get { return (Material[])slots.Clone(); } set { slots = (Material[])value.Clone(); } }

		/// <summary>The first read gives this renderer its own copy (a new one for an empty slot), as the engine does.</summary>
		public Material material
		{
			get { return Own(0); }
			set { slots[0] = value; own.Add(value); }
		}

		public Material[] materials
		{
			get { return Enumerable.Range(0, slots.Length).Select(Own).ToArray(); }
			set { sharedMaterials = value; own.UnionWith(value); }
		}

		Material Own(int slot)
		{
			if (!own.Contains(slots[slot])) own.Add(slots[slot] = slots[slot] ? new Material(slots[slot]) : new Material());
			return slots[slot];
		}
	}

	public class SkinnedMeshRenderer : Renderer { }
	public sealed class TrailRenderer : Renderer { }

	public sealed class LineRenderer : Renderer
	{
		readonly List<Vector3> points = new List<Vector3>();
		public float startWidth { get; private set; }
		public float endWidth { get; private set; }

		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}

		public void SetPosition(int index, Vector3 position)
		{
			while (points.Count <= index) points.Add(Vector3.zero);
			points[index] = position;
		}

		public Vector3 GetPosition(int index) { return points[index]; }
	}

	public sealed class Light : Behaviour
	{
		public float intensity { get; set; } = 1;
		public Color color { get; set; } = new Color(1, 1, 1);
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			// Takes the first enabled camera on an active object and checks no tag, unlike the
			// engine, which gives the first enabled camera tagged MainCamera.
			get { return Scene.Live().OfType<Camera>().FirstOrDefault(c => c.enabled); }
		}
	}

	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1;
		/// <summary>The last state played, and every trigger set, for the host to read.</summary>
		public string state { get; private set; }
		public readonly List<string> triggers = new List<string>();

		public void Play(string stateName) { state = stateName; }
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public sealed class ParticleSystem : Component
	{
		/// <summary>
		/// Holds only what SetParticles stored. Nothing is emitted, aged or moved, unlike the
		/// engine, whose playing system spawns and simulates particles.
		/// </summary>
		Particle[] live = new Particle[0];

		public float emissionRate { get; set; } = 10;
		public bool enableEmission { get; set; } = true;
		public float startSize { get; set; } = 1;
		public Color startColor { get; set; } = new Color(1, 1, 1);
		public float startSpeed { get; set; } = 5;
		public float startLifetime { get; set; } = 5;
		public float gravityModifier { get; set; }
		public EmissionModule emission { get { return new EmissionModule(this); } }

		/// <summary>Copies out as many live particles as fit.</summary>
		public int GetParticles(Particle[] particles)
		{
			int n = Math.Min(live.Length, particles.Length);
			Array.Copy(live, particles, n);
			return n;
		}

		public void SetParticles(Particle[] particles, int size) { live = particles.Take(size).ToArray(); }

		public struct Particle
		{
			public Vector3 position { get; set; }
		}

		/// <summary>Writes through to its system's emission flag.</summary>
		public struct EmissionModule
		{
			readonly ParticleSystem system;
			internal EmissionModule(ParticleSystem system) { this.system = system; }
			public bool enabled { get { return system.enableEmission; } set { system.enableEmission = value; } }
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Only the velocity is kept, and Scene.Step moves the body by it with no gravity, drag or
		/// collisions, unlike the engine, whose bodies fall under gravity by default.
		/// </summary>
		public Vector3 velocity { get; set; }

		/// <summary>Pushes away from a point lowered by upwardsModifier, fading to nothing at the radius; mass 1.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = (transform.position - explosionPosition).magnitude;
			if (distance > explosionRadius) return;
			var away = transform.position - (explosionPosition - new Vector3(0, upwardsModifier, 0));
			away.Normalize();
			// The whole scaled force goes into the velocity at once, as a velocity change on a
			// mass of 1, unlike the engine's default force mode, which divides by mass and spreads
			// it over the physics step.
			velocity += away * (explosionForce * (1 - distance / explosionRadius));
		}
	}

	public class Collider : Component { }
	public class SphereCollider : Collider { }

	public sealed class AnimationEvent
	{
		public string stringParameter { get; set; }
	}
}
