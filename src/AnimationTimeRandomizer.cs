/*
 * At Start, adds a random amount in [minDecrease, minIncrease] to the Animator's speed, so the
 * default speed of 1 becomes anything from 0 to 2; idleOnly skips this.
 */
using System;
using UnityEngine;


[System.Serializable]
public class AnimationTimeRandomizer:MonoBehaviour
{
	private Animator anim;
	public float minIncrease;
	public float minDecrease;
	public bool idleOnly;
	public AnimationTimeRandomizer () {
		minIncrease=1;
		minDecrease=-1;
	}
	public virtual void Start () {
		anim=gameObject.GetComponent<Animator>();
		if(!(idleOnly))
		{
			if(anim)
				anim.speed=((anim.speed)+(UnityEngine.Random.Range(minDecrease,minIncrease)));
		}
	}
}
