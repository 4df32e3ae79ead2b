/*
 * After an optional delay and one more frame, disables each listed Behaviour that still exists.
 * When disableAndDestroy is set, it then deactivates the whole GameObject and removes this
 * component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class OnStart_Disable : MonoBehaviour
{
	public float delay;
	public bool disableAndDestroy;
	public List<Behaviour> disableTheseBehaviours;

	public OnStart_Disable()
	{
		this.disableAndDestroy = true;
		this.disableTheseBehaviours = new List<Behaviour>();
	}

	public virtual void Start()
	{
		this.StartCoroutine(this.DoDelay());
	}

	private IEnumerator DoDelay()
	{
		if (!(delay <= 0)) yield return new WaitForSeconds(delay);
		// This frame wait happens even with no delay, so the disabling never runs in the same
		// frame as Start.
		yield return null;
		foreach (Behaviour value in disableTheseBehaviours)
		{
			if (value)
			{
				value.enabled = false;
			}
		}
		if (this.disableAndDestroy)
		{
			this.gameObject.SetActive(false);
			UnityEngine.Object.Destroy(this);
		}
	}
}
