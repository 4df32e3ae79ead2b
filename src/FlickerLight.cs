/*
 * Changes a light's intensity each frame in one of two modes. Pulse mode lerps between
 * minIntensity and maxIntensity over 1/pulseSpeedMod seconds, swapping the ends each cycle so it
 * goes back and forth, and can blend to a new random colour each cycle. Flicker mode adds a random
 * step of plus or minus deltaTime times flickerSpeedMod and clamps it. Turning either mode on
 * turns the other off, and pulse is checked first.
 */
using System;
using UnityEngine;

[Serializable]
public class FlickerLight : MonoBehaviour
{
	public bool isActive;
	public Light myLight;
	public bool doFlicker;
	public float flickerSpeedMod;
	public bool doPulse;
	public float pulseSpeedMod;
	public float maxIntensity;
	public float minIntensity;
	private Vector2 targetIntensity;
	private float flicker;
	private float flick;
	private float temp;
	private float slerpTimer;
	private float tempIntensity;
	public Color[] randomLightColors;
	public bool newRandomColorOnPhase;
	public ParticleSystem particle;
	private Color oldColor;
	private Color newColor;

	public FlickerLight()
	{
		isActive = true;
		flickerSpeedMod = 2f;
		pulseSpeedMod = 1f;
		maxIntensity = 1f;
		targetIntensity = new Vector2(0f, 0f);
	}

	public virtual void Start()
	{
		// x is the start and y the end of the current pulse; Update swaps them at the end of each
		// cycle.
		targetIntensity.x = minIntensity;
		targetIntensity.y = maxIntensity;
		if (!myLight) myLight = gameObject.GetComponent<Light>();
		if (myLight)
		{
			if (randomLightColors != null && randomLightColors.Length > 0)
			{
				myLight.color = randomLightColors[UnityEngine.Random.Range(0, randomLightColors.Length)];
				oldColor = myLight.color;
				newColor = myLight.color;
			}
			if (particle) particle.startColor = myLight.color;
		}
	}

	public virtual void Update()
	{
		if (isActive && myLight)
		{
			if (doPulse == true)
			{
				doFlicker = false;
				slerpTimer += Time.deltaTime * pulseSpeedMod;
				if (slerpTimer > 1)
				{
					slerpTimer = 0;
					// Example with min 0, max 1 and speed 1: intensity rises from 0 to 1 over one
					// second, then the ends swap and it falls back to 0.
					temp = targetIntensity.x;
					targetIntensity.x = targetIntensity.y;
					targetIntensity.y = temp;
					if (newRandomColorOnPhase && myLight)
					{
						if (randomLightColors != null && randomLightColors.Length > 0)
						{
							oldColor = myLight.color;
							newColor = randomLightColors[UnityEngine.Random.Range(0, randomLightColors.Length)];
						}
						// The particle takes the light's current colour, about the last cycle's
						// target, not the new colour being blended toward.
						if (particle) particle.startColor = myLight.color;
					}
				}
				tempIntensity = Mathf.Lerp(targetIntensity.x, targetIntensity.y, slerpTimer);
				if (newRandomColorOnPhase) myLight.color = Color.Lerp(oldColor, newColor, slerpTimer);
				myLight.intensity = tempIntensity;
			}
			if (doFlicker == true)
			{
				doPulse = false;
				flick = Time.deltaTime * flickerSpeedMod;
				if (UnityEngine.Random.Range(0, 100) < 50) flick = -flick;
				// Example: at 60 fps with speed 2, each step is about 0.033 up or down.
				tempIntensity += flick;
				if (tempIntensity > maxIntensity)
				{
					tempIntensity = maxIntensity;
				}
				else
				{
					if (tempIntensity < minIntensity) tempIntensity = minIntensity;
				}
				if (flicker > 100) flicker = 0;
				myLight.intensity = tempIntensity;
			}
		}
	}

	public virtual void Main()
	{
	}
}
