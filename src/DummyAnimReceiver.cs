/*
 * Gives empty public handlers for animation and message event names, so events with these names
 * sent to this object find a receiver and do nothing. Unity logs an error when an animation event
 * has no matching method, which these handlers avoid.
 */
using System;
using UnityEngine;

[Serializable]
public class DummyAnimReceiver : MonoBehaviour
{
	public virtual void DeathEvent()
	{
	}

	public virtual void AlertEvent()
	{
	}

	public virtual void CastEvent()
	{
	}

	public virtual void DeployEvent()
	{
	}

	public virtual void PlayAsset()
	{
	}

	public virtual void MoveEvent()
	{
	}

	public virtual void Unblock()
	{
	}

	public virtual void FlinchOneEvent()
	{
	}

	public virtual void FlinchTwoEvent()
	{
	}

	public virtual void BarrageGather()
	{
	}

	public virtual void BarrageShootRight()
	{
	}

	public virtual void BarrageShootLeft()
	{
	}

	public virtual void UnlockComplete()
	{
	}

	public virtual void SpeechBubbleCue()
	{
	}

	public virtual void DoEyeCharge()
	{
	}

	public virtual void DoEyeShieldEffect()
	{
	}

	public virtual void DoShootEffect()
	{
	}

	public virtual void MistSpray()
	{
	}

	public virtual void DoBrush()
	{
	}

	public virtual void DestroyAnim()
	{
	}

	public virtual void Main()
	{
	}
}
