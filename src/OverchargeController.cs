/*
 * Runs a timed particle sequence and then destroys its GameObject. Start reparents it under the
 * object named BattleBox and starts RunSequence. That coroutine waits deployTime, activates each
 * charge particle object in order with chargeTickTime between them, and sets every system's start
 * speed to streamSpeed. It stops emission after streamTime and destroys the object after
 * destroyTime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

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

	public virtual void Start()
	{
		this.transform.parent = GameObject.Find("BattleBox").transform;
		this.StartCoroutine(this.RunSequence());
	}

	public virtual void Update()
	{
		this.debugTimer += Time.deltaTime;
	}

	private IEnumerator RunSequence()
	{
		yield return new WaitForSeconds(deployTime);
		// With the defaults and four charge parts, the stream speed is set about 1 + 4 × 0.5 = 3
		// seconds after Start.
		for (int i = 0; i < chargeParts.Length; i++)
		{
			chargeParts[i].gameObject.SetActive(true);
			yield return new WaitForSeconds(chargeTickTime);
		}
		foreach (ParticleSystem part in batteryParts)
		{
			part.startSpeed = this.streamSpeed;
		}
		foreach (ParticleSystem part in chargeParts)
		{
			part.startSpeed = this.streamSpeed;
		}
		yield return new WaitForSeconds(streamTime);
		foreach (ParticleSystem part in batteryParts)
		{
			part.enableEmission = false;
		}
		foreach (ParticleSystem part in chargeParts)
		{
			part.enableEmission = false;
		}
		yield return new WaitForSeconds(destroyTime);
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
