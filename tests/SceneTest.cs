using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for one test: a cleared scene, objects built as a scene would load them, frames
/// stepped by Run. A test fails when a script logged an error.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly List<GameObject> roots = new List<GameObject>();
	readonly GameObject assets;

	protected SceneTest()
	{
		Scene.Clear();
		Spy.heard.Clear();
		Spy.woken.Clear();
		assets = new GameObject("Assets");
		assets.SetActive(false);
	}

	public virtual void Dispose() { Assert.DoesNotContain(Debug.log, line => line.StartsWith("Error")); }

	/// <summary>A new object; a root waits inactive, for its fields to be set, until Run wakes it.</summary>
	protected GameObject Go(string name = "go", GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent) g.transform.parent = parent.transform;
		else
		{
			g.SetActive(false);
			roots.Add(g);
		}
		return g;
	}

	protected T Make<T>(string name = "go", GameObject parent = null) where T : Component { return Go(name, parent).AddComponent<T>(); }

	/// <summary>A particle system whose emission starts off, for an effect to switch on.</summary>
	protected ParticleSystem Silent(string name = "particles", GameObject parent = null)
	{
		var system = Make<ParticleSystem>(name, parent);
		system.enableEmission = false;
		return system;
	}

	/// <summary>An object outside the running scene, to be copied as a prefab is; its copies wake a Spy.</summary>
	protected GameObject Prefab(string name = "prefab")
	{
		var prefab = Go(name, assets);
		prefab.AddComponent<Spy>();
		return prefab;
	}

	protected static Spy[] Clones(string name = "prefab") { return Spy.woken.Where(s => s && s.name == name + "(Clone)").ToArray(); }

	/// <summary>Wakes the new roots, then steps frames of 0.02 s for the given time.</summary>
	protected void Run(float seconds = 0)
	{
		roots.ForEach(r => r.SetActive(true));
		roots.Clear();
		for (int i = 0; i < Math.Round(seconds * 50); i++) Scene.Step(0.02f);
	}

	protected static int Count(GameObject parent) { return parent.transform.Cast<Transform>().Count(); }

	protected static void Near(float expected, float actual, float within = 0.01f) { Assert.InRange(actual, expected - within, expected + within); }

	protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f)
	{
		Near(expected.x, actual.x, within);
		Near(expected.y, actual.y, within);
		Near(expected.z, actual.z, within);
	}
}

/// <summary>Records the messages that reach its object.</summary>
public class Spy : MonoBehaviour
{
	public static readonly List<string> heard = new List<string>();
	public static readonly List<Spy> woken = new List<Spy>();

	void Awake() { woken.Add(this); }

	void Hear(object what) { heard.Add("" + what); }
	void Ping() { Hear("Ping"); }
	void Pong(string s) { Hear("Pong " + s); }
	void SM_Activate() { Hear("SM_Activate"); }
	void SM_Boop() { Hear("SM_Boop"); }
	void SetBattleSprite(Sprite s) { Hear(s.name); }
	void GetAchievement(string s) { Hear(s); }
	void ACH_AddMissionWin() { Hear("ACH_AddMissionWin"); }
	void ACH_AddCredits(int i) { Hear("ACH_AddCredits " + i); }
	void ACH_AddLore() { Hear("ACH_AddLore"); }
	void ACH_AddDossier() { Hear("ACH_AddDossier"); }
	void ACH_AddBossKill() { Hear("ACH_AddBossKill"); }
	void ACH_StoleHighValueItem() { Hear("ACH_StoleHighValueItem"); }
	void ACH_SetAlliedCount(int i) { Hear("ACH_SetAlliedCount " + i); }
	void ACH_SetWantedCount(int i) { Hear("ACH_SetWantedCount " + i); }
	void ACH_BoozeConsumed() { Hear("ACH_BoozeConsumed"); }
}
