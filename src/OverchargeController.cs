using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class OverchargeController : MonoBehaviour
{
	public ParticleSystem[] batteryParts;
	public ParticleSystem[] chargeParts;
	public float deployTime;
	public float chargeTickTime;
	public float streamSpeed;
	public float streamTime;
	public float destroyTime;
	private float debugTimer;

	public OverchargeController()
	{
		this.deployTime = 1f;
		this.chargeTickTime = 0.5f;
		this.streamSpeed = -0.5f;
		this.streamTime = 1f;
		this.destroyTime = 1f;
	}

	/// <summary>
	/// Reparents under the scene object named BattleBox; Find returns null if it is absent, and
	/// .transform then throws.
	/// </summary>
	public virtual void Start()
	{
		this.transform.parent = GameObject.Find("BattleBox").transform;
		this.StartCoroutine(this.DoYoThang());
	}

	public virtual void Update()
	{
		this.debugTimer += Time.deltaTime;
	}

	/// <summary>
	/// Sequence: wait deployTime, switch each charge part on with chargeTickTime between them,
	/// reverse the stream, stop emission, then destroy.
	/// </summary>
	private IEnumerator DoYoThang()
	{
		// With the defaults and 3 charge parts: 1 + 1.5 + 1 + 1 = 4.5 s before destruction.
		yield return new WaitForSeconds(deployTime);
		for (int i = 0; i < Extensions.get_length(chargeParts); i++)
		{
			chargeParts[i].gameObject.SetActive(true);
			yield return new WaitForSeconds(chargeTickTime);
		}
		ParticleSystem[] particles = batteryParts;
		int num = particles.Length;
		for (int j = 0; j < num; j++)
		{
			// A negative start speed (-0.5) makes particles move back toward their emitter.
			particles[j].startSpeed = this.streamSpeed;
		}
		particles = chargeParts;
		num = particles.Length;
		for (int k = 0; k < num; k++)
		{
			particles[k].startSpeed = this.streamSpeed;
		}
		yield return new WaitForSeconds(streamTime);
		particles = batteryParts;
		num = particles.Length;
		for (int l = 0; l < num; l++)
		{
			particles[l].enableEmission = false;
		}
		particles = chargeParts;
		num = particles.Length;
		for (int m = 0; m < num; m++)
		{
			particles[m].enableEmission = false;
		}
		yield return new WaitForSeconds(destroyTime);
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
