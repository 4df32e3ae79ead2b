/*
 * Destroys its GameObject after destroyTime seconds. When doNotDestroy is set, it instead
 * deactivates the object and resets the timer, so the countdown starts over when the object is
 * re-enabled. A nonzero timeRange replaces destroyTime at Start with a random value between its x
 * and y.
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleCleaner : MonoBehaviour
{
	public Vector2 timeRange;
	public float destroyTime;
	private float timer;
	public bool doNotDestroy;

	public ParticleCleaner()
	{
		this.timeRange = new Vector2(0f, 0f);
		this.destroyTime = 1f;
	}

	public virtual void Start()
	{
		if (this.timeRange != Vector2.zero)
		{
			this.destroyTime = UnityEngine.Random.Range(this.timeRange.x, this.timeRange.y);
		}
	}

	public virtual void Update()
	{
		this.timer += Time.deltaTime;
		if (!(this.timer < this.destroyTime))
		{
			if (!this.doNotDestroy)
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
			else
			{
				this.timer = 0;
				this.gameObject.SetActive(false);
			}
		}
	}
}
