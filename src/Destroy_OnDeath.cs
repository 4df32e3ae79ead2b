/*
 * On a death call, stops particle emission if pSystem is set and leaves the object alive;
 * otherwise deactivates the object, or destroys it after delay seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class Destroy_OnDeath : MonoBehaviour
{
	public float delay;
	public bool disableDoNotDestroy;

	public ParticleSystem pSystem;

	public virtual void SM_DoDeathDestroy()
	{
		if (pSystem)
		{
			ParticleSystem.EmissionModule emission = pSystem.emission;
			emission.enabled = false;
		}
		else
		{
			if (disableDoNotDestroy)
			{
				base.gameObject.SetActive(false);
			}
			else
			{
				UnityEngine.Object.Destroy(base.gameObject, delay);
			}
		}
	}

	public virtual void Main()
	{
	}
}
