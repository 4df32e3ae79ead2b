/*
 * Slides an effect sideways through its spawn point and destroys it after dieTime seconds. Start
 * puts the object offset units to one side and aims at the same distance on the other side,
 * mirroring it on x when direc is false. Once go is set, Update eases it toward that target each
 * frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Ninja_QuickStrikeScript : MonoBehaviour
{
	public bool go;
	private Vector3 targetLoc;
	public bool direc;
	public float moveSpeedMod;
	public float dieTime;
	private float timer;
	private float offset;
	public ParticleSystem myParticle;

	public Ninja_QuickStrikeScript()
	{
		this.targetLoc = new Vector3(0f, 0f, 0f);
		this.direc = true;
		this.moveSpeedMod = 0.1f;
		this.dieTime = 2f;
		this.offset = 3.5f;
	}

	public virtual void Start()
	{
		if (this.direc)
		{
			this.targetLoc = this.transform.position + new Vector3(-this.offset, 0f, 0f);
			this.transform.position = this.transform.position + new Vector3(this.offset, 0f, 0f);
		}
		else
		{
			Vector3 scale = this.transform.localScale;
			scale.x = -scale.x;
			this.transform.localScale = scale;
			this.targetLoc = this.transform.position + new Vector3(this.offset, 0f, 0f);
			this.transform.position = this.transform.position + new Vector3(-this.offset, 0f, 0f);
		}
	}

	public virtual void Update()
	{
		if (this.go == true)
		{
			if (this.myParticle)
			{
				this.myParticle.enableEmission = true;
			}
			// Each frame covers moveSpeedMod of the remaining gap, so with 0.1 and a 7-unit gap
			// the first step is 0.7 units; the step does not use deltaTime, so the speed follows
			// the frame rate.
			this.transform.position = this.transform.position + (this.targetLoc - this.transform.position) * this.moveSpeedMod;
			this.timer += Time.deltaTime;
			if (!(this.timer <= this.dieTime))
			{
				this.timer = 0;
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}
}
