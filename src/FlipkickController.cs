/*
 * Plays a kick followed by a flip once go is set. Start takes this object's position as the target
 * and moves the kick object offset units to the right, or to the left when direc is false,
 * mirroring both sprites and reversing the flip spin in that case. Update lerps the kick to the
 * target, then swaps to the flip object, which moves back toward the kick's start while spinning.
 * When the flip ends the whole object is destroyed. One progress value from 0 to 1 serves both
 * stages and is reset between them.
 */
using System;
using UnityEngine;

[Serializable]
public class FlipkickController : MonoBehaviour
{
	public bool go;
	private Vector3 startLoc;
	private Vector3 targetLoc;
	public bool direc;
	public float moveSpeedMod;
	public float slowMoveSpeedMod;
	public float slowKicktime;
	public float offset;
	private float progress;
	public float debugTimer;
	public ParticleSystem myParticle;
	public GameObject kick;
	public GameObject flip;
	public bool doKick;
	public bool doFlip;
	public float slowFlipTime;
	public float slowFlipSpeed;
	public float slowFlipSpeedMod;
	public float flipSpeed;
	public ParticleSystem kickParticle;

	public FlipkickController()
	{
		startLoc = new Vector3(0f, 0f, 0f);
		targetLoc = new Vector3(0f, 0f, 0f);
		direc = true;
		moveSpeedMod = 1;
		slowMoveSpeedMod = 0.1f;
		slowKicktime = 0.9f;
		offset = 3.5f;
		doKick = true;
		slowFlipTime = 0.1f;
		slowFlipSpeed = -0.1f;
		slowFlipSpeedMod = 0.1f;
		flipSpeed = 1f;
	}

	public virtual void Start()
	{
		targetLoc = transform.position;
		if (direc)
		{
			startLoc = kick.transform.position + new Vector3(offset, 0, 0);
			kick.transform.position = startLoc;
		}
		else
		{
			var kickScale = kick.transform.localScale;
			kickScale.x = -kickScale.x;
			kick.transform.localScale = kickScale;
			var flipScale = flip.transform.localScale;
			flipScale.x = -flipScale.x;
			flip.transform.localScale = flipScale;
			startLoc = kick.transform.position + new Vector3(-offset, 0, 0);
			kick.transform.position = startLoc;
			var flipAngles = flip.transform.localEulerAngles;
			flipAngles.z = 300;
			flip.transform.localEulerAngles = flipAngles;
			// Negated so the mirrored flip spins the other way; the fast stage adds flipSpeed in
			// both branches.
			flipSpeed = -flipSpeed;
		}
	}

	public virtual void Update()
	{
		if (go == true)
		{
			debugTimer += Time.deltaTime;
			if (doKick)
			{
				myParticle.enableEmission = true;
				// progress runs 0 to 1. With defaults the kick covers 0–0.9 at speed 1 (about 0.9
				// s), then the last 0.1 at speed 0.1 (about 1 s) while the kick particles play.
				kick.transform.position = Vector3.Lerp(startLoc, targetLoc, progress);
				if (progress <= slowKicktime)
				{
					progress += Time.deltaTime * moveSpeedMod;
					kickParticle.enableEmission = false;
				}
				else
				{
					progress += Time.deltaTime * slowMoveSpeedMod;
					kickParticle.enableEmission = true;
				}
				// The frame stops here so the flip begins cleanly next frame with progress reset and
				// targetLoc moved to the flip's position.
				if (progress >= 1)
				{
					kickParticle.enableEmission = false;
					progress = 0;
					doKick = false;
					doFlip = true;
					flip.SetActive(true);
					kick.SetActive(false);
					targetLoc = flip.transform.position;
					return;
				}
			}
			if (doFlip)
			{
				myParticle.enableEmission = false;
				// The flip runs backward from its own position at the handover to the kick's
				// starting point; the mirrored case starts 0.4 further left.
				if (direc) flip.transform.position = Vector3.Lerp(targetLoc, startLoc, progress);
				else flip.transform.position = Vector3.Lerp(targetLoc + new Vector3(-0.4f, 0f, 0f), startLoc, progress);
				// With defaults, progress 0 to 0.1 runs at speed 0.1 (about 1 s) turning by
				// slowFlipSpeed per frame, then the rest runs at moveSpeedMod (about 0.9 s)
				// turning by flipSpeed per frame. Rotation is per frame, so spin speed depends on
				// frame rate.
				if (progress <= slowFlipTime)
				{
					progress += Time.deltaTime * slowFlipSpeedMod;
					// The right-facing flip adds slowFlipSpeed and the mirrored one subtracts it,
					// so the slow turn is mirrored too.
					if (direc)
					{
						float angleZ = flip.transform.localEulerAngles.z + slowFlipSpeed;
						var angles = flip.transform.localEulerAngles;
						angles.z = angleZ;
						flip.transform.localEulerAngles = angles;
					}
					else
					{
						float angleZ = flip.transform.localEulerAngles.z - slowFlipSpeed;
						var angles = flip.transform.localEulerAngles;
						angles.z = angleZ;
						flip.transform.localEulerAngles = angles;
					}
				}
				else
				{
					progress += Time.deltaTime * moveSpeedMod;
					if (direc)
					{
						float angleZ = flip.transform.localEulerAngles.z + flipSpeed;
						var angles = flip.transform.localEulerAngles;
						angles.z = angleZ;
						flip.transform.localEulerAngles = angles;
					}
					else
					{
						float angleZ = flip.transform.localEulerAngles.z + flipSpeed;
						var angles = flip.transform.localEulerAngles;
						angles.z = angleZ;
						flip.transform.localEulerAngles = angles;
					}
				}
				if (progress >= 1)
				{
					progress = 0;
					doFlip = false;
					go = false;
					UnityEngine.Object.Destroy(gameObject);
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
