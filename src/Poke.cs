/*
 * Counts AddPoke calls, and once the count reaches pokeMax it plays playAnim on anim. It then
 * either removes this component or resets the count, so with the default another ten pokes trigger
 * it again.
 */
using System;
using UnityEngine;

[Serializable]
public class Poke : MonoBehaviour
{
	public int pokeMax;
	public int poke;
	public Animator anim;
	public string playAnim;
	public bool destroyAfterTrigger;

	public Poke()
	{
		this.pokeMax = 10;
		this.destroyAfterTrigger = true;
	}

	public virtual void AddPoke()
	{
		this.poke++;
		this.CheckPoke();
	}

	public virtual void CheckPoke()
	{
		if (this.poke >= this.pokeMax)
		{
			this.Trigger();
		}
	}

	public virtual void Trigger()
	{
		this.anim.Play(this.playAnim);
		if (this.destroyAfterTrigger)
		{
			UnityEngine.Object.Destroy(this);
		}
		this.poke = 0;
	}
}
