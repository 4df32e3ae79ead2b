/*
 * Raises a particle system's emission rate by particleBoost each frame while isActive until it
 * reaches particleMax, possibly passing it by up to one step. Once isActive is cleared it lowers
 * the rate by the same step and destroys the object when the rate reaches zero.
 */
using System;
using UnityEngine;

[Serializable]
public class FlurryController : MonoBehaviour
{
	public bool isActive;
	public int particleMax;
	public int particleBoost;
	public ParticleSystem myParticle;

	public FlurryController()
	{
		isActive = true;
		particleMax = 500;
		particleBoost = 10;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (isActive)
		{
			if (myParticle.emissionRate < particleMax)
			{
				myParticle.emissionRate = myParticle.emissionRate + particleBoost;
			}
		}
		else
		{
			myParticle.emissionRate = myParticle.emissionRate - particleBoost;
			if (myParticle.emissionRate <= 0) UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
