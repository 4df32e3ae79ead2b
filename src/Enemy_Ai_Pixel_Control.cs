/*
 * Drives a set of Animators treated as an enemy's pixels. Awake gathers them if none are assigned,
 * can hide them, and shuffles their order. PlayPixelAnim plays one state on all of them,
 * SM_CombatStart reveals them one per frame, and SM_Die turns each into a physics body thrown by
 * an explosion force, one every 0.01 s. The shuffled order makes the reveal and breakup spread
 * randomly.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Enemy_Ai_Pixel_Control : MonoBehaviour
{
	public Animator[] myPixels;
	public float radius;
	public float power;
	public float upPower;
	private Vector3 offset;
	public bool disablePixelsOnAwake;
	public bool enablePixelsOnCombat;
	public bool detachPixelContainerOnPlay;
	public GameObject pixelContainer;
	public GameObject[] enableThese;
	public ParticleSystem myParticle;

	public Enemy_Ai_Pixel_Control()
	{
		radius = 5f;
		power = 10f;
		upPower = 1f;
		offset = new Vector3(0f, 0f, 0f);
		disablePixelsOnAwake = true;
		enablePixelsOnCombat = true;
	}

	public virtual void Awake()
	{
		// Passing true includes inactive children, and the search also covers an Animator on this
		// object itself.
		if (myPixels.Length == 0) myPixels = gameObject.GetComponentsInChildren<Animator>(true);
		Animator item = null;
		if (disablePixelsOnAwake)
		{
			foreach (Animator pixel in myPixels)
			{
				pixel.gameObject.SetActive(false);
			}
		}
		// Swaps each position with a random one anywhere in the array, shuffling in place.
		for (int i = 0; i < myPixels.Length; i++)
		{
			int index = UnityEngine.Random.Range(0, myPixels.Length);
			item = myPixels[index];
			myPixels[index] = myPixels[i];
			myPixels[i] = item;
		}
	}

	public virtual void PlayPixelAnim(string s)
	{
		if (pixelContainer)
		{
			pixelContainer.SetActive(true);
			if (detachPixelContainerOnPlay) pixelContainer.transform.SetParent(null);
		}
		foreach (Animator pixel in myPixels)
		{
			if (pixel) pixel.Play(s);
		}
	}

	public virtual void SM_CombatStart()
	{
		if (enablePixelsOnCombat)
		{
			StartCoroutine(PixelsOn());
		}
	}
	private IEnumerator PixelsOn()
	{
		foreach (GameObject enableThis in enableThese)
		{
			if (enableThis) enableThis.SetActive(true);
		}
		foreach (Animator pixel in myPixels)
		{
			pixel.gameObject.SetActive(true);
			yield return null;
		}
	}

	public virtual IEnumerator SM_Die()
	{
		if (myParticle != null)
		{
			ParticleSystem.EmissionModule emission = myParticle.emission;
			emission.enabled = false;
		}
		foreach (Animator pixel in myPixels)
		{
			pixel.enabled = false;
			pixel.gameObject.AddComponent<Rigidbody>();
			pixel.gameObject.AddComponent<SphereCollider>();
			pixel.gameObject.AddComponent<ParticleCleaner>();
			// A random offset within one unit on each axis moves the blast centre off the pixel,
			// so each pixel flies in a different direction.
			offset = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
			pixel.gameObject.GetComponent<Rigidbody>().AddExplosionForce(power, pixel.transform.position + offset, radius, upPower);
			yield return new WaitForSeconds(0.01f);
		}
	}

	public virtual void Main()
	{
	}
}
