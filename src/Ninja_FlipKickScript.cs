/*
 * Moves an effect down from a point offset units above its spawn position to the spawn position,
 * back up again, and then destroys it. Start sets the two endpoints and, when direc is false,
 * mirrors the object on x. Update does nothing until go is set. It then lerps along the down leg
 * and the return leg in turn, with progress and flip as the state shared between frames.
 */
using System;
using UnityEngine;

[Serializable]
public class Ninja_FlipKickScript : MonoBehaviour
{
	public bool go;
	private Vector3 targetLoc;
	public Vector3 startLoc;
	public bool direc;
	public float moveSpeedMod;
	public float dieTime;
	private float timer;
	/// <summary>
	/// Height above the spawn point where the down leg starts and the return leg ends; with 3.5 the
	/// object first appears 3.5 units higher.
	/// </summary>
	private float offset;
	public ParticleSystem myParticle;

	public Ninja_FlipKickScript()
	{
		this.targetLoc = new Vector3(0f, 0f, 0f);
		this.startLoc = new Vector3(0f, 0f, 0f);
		this.direc = true;
		this.moveSpeedMod = 0.1f;
		this.dieTime = 2f;
		this.offset = 3.5f;
	}

	private float progress;

	/// <summary>
	/// False during the down leg and true during the return leg; it is never reset, so the object
	/// runs the pattern once.
	/// </summary>
	private bool flip;

	public virtual void Start()
	{
		if (this.direc)
		{
			this.targetLoc = this.transform.position;
			this.startLoc = this.targetLoc + new Vector3(0f, this.offset, 0f);
			this.transform.position = this.startLoc;
		}
		else
		{
			Vector3 scale = this.transform.localScale;
			scale.x = -scale.x;
			this.transform.localScale = scale;
			this.targetLoc = this.transform.position;
			this.startLoc = this.targetLoc + new Vector3(0f, this.offset, 0f);
			this.transform.position = this.startLoc;
		}
	}

	public virtual void Update()
	{
		if (this.go == true)
		{
			if (!this.flip)
			{
				if (this.myParticle)
				{
					this.myParticle.enableEmission = true;
				}
				// progress runs 0 to 1; at moveSpeedMod 0.1 each leg takes about 10 seconds of game
				// time.
				this.progress += Time.deltaTime * this.moveSpeedMod;
				this.transform.position = Vector3.Lerp(this.startLoc, this.targetLoc, this.progress);
				if (!(this.progress < 1))
				{
					// Returning here skips the flip branch this frame, so the return leg starts
					// from progress 0 next frame.
					this.progress = 0;
					this.flip = true;
					return;
				}
			}
			if (this.flip)
			{
				this.progress += Time.deltaTime * this.moveSpeedMod;
				this.transform.position = Vector3.Lerp(this.targetLoc, this.startLoc, this.progress);
				if (!(this.progress < 1))
				{
					UnityEngine.Object.Destroy(this.gameObject);
				}
			}
		}
	}
}
