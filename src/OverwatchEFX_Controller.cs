/*
 * Raises an effect from local height 0 to targetYOffset above that, then enlarges its particles,
 * stops emission and destroys the object. Awake snaps the object to y 0, sets the target and
 * starts Prep, which after 0.1 seconds turns on emission and sets go. Update then eases the object
 * upward and starts Complete once it is within one unit of the target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class OverwatchEFX_Controller : MonoBehaviour
{
	public float targetY;
	public float targetYOffset;
	public ParticleSystem myParticle;
	public bool go;
	public float endSize;

	public OverwatchEFX_Controller()
	{
		this.targetYOffset = 100f;
		this.endSize = 0.8f;
	}

	public virtual void Awake()
	{
		Vector3 position = this.transform.localPosition;
		position.y = 0;
		this.transform.localPosition = position;
		this.targetY = this.transform.localPosition.y + this.targetYOffset;
		this.StartCoroutine(this.Prep());
	}

	public virtual void Update()
	{
		if (this.go == true)
		{
			// Each frame moves 20% of the remaining gap: from 0 toward 100 the first step is 20,
			// and the object gets within one unit after about 21 frames.
			float newY = this.transform.localPosition.y + (this.targetY - this.transform.localPosition.y) * 0.2f;
			Vector3 position = this.transform.localPosition;
			position.y = newY;
			this.transform.localPosition = position;
			if (!(this.transform.localPosition.y < this.targetY - 1))
			{
				this.StartCoroutine(this.Complete());
			}
		}
	}

	public virtual IEnumerator Prep()
	{
		yield return new WaitForSeconds(0.1f);
		this.myParticle.enableEmission = true;
		this.go = true;
	}

	public virtual IEnumerator Complete()
	{
		this.myParticle.startSize = this.endSize;
		this.myParticle.startLifetime = 1f;
		yield return new WaitForSeconds(0.2f);
		this.myParticle.enableEmission = false;
		yield return new WaitForSeconds(1f);
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
