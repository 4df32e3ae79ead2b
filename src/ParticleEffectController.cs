/*
 * Flickers the optional light by a clamped random walk while active; after RemoveEffect, each
 * frame thins and shrinks the particles and dims the light, then destroys the object once two
 * seconds have passed.
 */
using UnityEngine;
using System;
[Serializable]
public class ParticleEffectController : MonoBehaviour
{
	public ParticleSystem myParticle;

	public bool extinguish = false;

	private float dieTime = 2;
	private float timer;

	public Light myLight;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		if (extinguish == true) {
			myParticle.emissionRate -= 0.5f;
			myParticle.startSize *= 0.95f;
			if (myLight) {
				myLight.intensity -= 0.01f;
			}
			// The timer only advances while extinguishing.
			timer += Time.deltaTime;
			if (timer > dieTime) {
				Destroy (gameObject);
			}
		} else if (myLight) {
			myLight.intensity += UnityEngine.Random.Range (-0.1f, 0.1f);
			// Keeps the flicker between 0.1 and 2.
			if (myLight.intensity < 0.1f) {
				myLight.intensity = 0.1f;
			} else if (myLight.intensity > 2) {
				myLight.intensity = 2;
			}
		}
	}

	public virtual void RemoveEffect ()
	{
		extinguish = true;
	}

	public virtual void Main ()
	{
	}
}
