/*
 * Pulls the live particles of p toward attractObject each frame; the target defaults to this
 * object and Init can replace it. Update copies the particles into a reused buffer, lerps each one
 * toward the target's world or local position, and writes them back.
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleAttractor : MonoBehaviour
{
	public ParticleSystem p;
	public ParticleSystem.Particle[] wtf;
	public float speedMod;
	private int length;
	private int i;
	public bool useLocalPosition;
	public GameObject attractObject;

	public ParticleAttractor()
	{
		this.speedMod = 0.8f;
	}

	public virtual void Start()
	{
		// The buffer is allocated once and reused; GetParticles fills at most these 1000 slots and
		// returns how many it used.
		this.wtf = new ParticleSystem.Particle[1000];
		if (this.attractObject == null)
		{
			this.attractObject = this.gameObject;
		}
	}

	public virtual void Update()
	{
		if (this.attractObject != null && this.p != null)
		{
			this.length = this.p.GetParticles(this.wtf);
			this.i = 0;
			while (this.i < length)
			{
				if (!this.useLocalPosition)
				{
					this.wtf[this.i].position = Vector3.Lerp(this.wtf[this.i].position, this.attractObject.transform.position, this.speedMod * Time.deltaTime);
				}
				else
				{
					this.wtf[this.i].position = Vector3.Lerp(this.wtf[this.i].position, this.attractObject.transform.localPosition, this.speedMod * Time.deltaTime);
				}
				this.i++;
			}
			this.p.SetParticles(this.wtf, this.length);
		}
	}

	public virtual void Init(GameObject obj)
	{
		this.attractObject = obj;
	}
}
