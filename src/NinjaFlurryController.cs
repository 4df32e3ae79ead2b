/*
 * Plays Animator states by name: DoRandomPose picks one entry of poses at random and DoSpecialPose
 * plays specialPoses[i]. Each first fetches the Animator on this object if none is assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class NinjaFlurryController : MonoBehaviour
{
	public Animator anim;
	public string[] poses;
	public string[] specialPoses;

	public NinjaFlurryController()
	{
	}

	public virtual void DoRandomPose()
	{
		if (!anim)
		{
			anim = this.gameObject.GetComponent<Animator>();
		}
		if (anim)
		{
			anim.Play(poses[UnityEngine.Random.Range(0, poses.Length)]);
		}
	}

	public virtual void DoSpecialPose(int i)
	{
		if (!anim)
		{
			anim = this.gameObject.GetComponent<Animator>();
		}
		if (anim)
		{
			anim.Play(specialPoses[i]);
		}
	}
}
