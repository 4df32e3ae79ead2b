/*
 * Animates a fire. While burning, the light intensity jitters by up to 0.1 each frame, kept
 * between 0.1 and its starting intensity. After RemoveEffect, particles shrink, emission and light
 * drop each frame, and the object destroys itself once more than dieTime (2) seconds have passed.
 */
using System;
using UnityEngine;

[Serializable]
public class FireEffectController : MonoBehaviour
{
	public ParticleSystem myParticle;
	public bool extinguish;
	private float dieTime;
	private float timer;
	public Light myLight;
	public float lightIntensityMax;

	public FireEffectController()
	{
		dieTime = 2;
		lightIntensityMax = 2f;
	}

	public virtual void Start()
	{
		if (myLight) lightIntensityMax = myLight.intensity;
	}

	public virtual void Update()
	{
		if (extinguish == true)
		{
			// These drops are per frame, not per second, so the fade speed depends on frame rate.
			myParticle.emissionRate = myParticle.emissionRate - 0.5f;
			myParticle.startSize = myParticle.startSize * 0.95f;
			if (myLight) myLight.intensity = myLight.intensity - 0.01f;
			timer += Time.deltaTime;
			if (timer > dieTime)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		else
		{
			if (myLight)
			{
				myLight.intensity = myLight.intensity + UnityEngine.Random.Range(-0.1f, 0.1f);
				if (myLight.intensity < 0.1f)
				{
					myLight.intensity = 0.1f;
				}
				else
				{
					if (myLight.intensity > lightIntensityMax)
					{
						myLight.intensity = lightIntensityMax;
					}
				}
			}
		}
	}

	public virtual void RemoveEffect()
	{
		extinguish = true;
	}

	public virtual void Main()
	{
	}
}
