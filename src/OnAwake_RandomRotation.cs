/*
 * Sets the enabled local Euler angles to random values in their min–max ranges on Awake, on
 * OnEnable, or both, as the two Do_ flags choose, and then turns on the Animator. Each axis is
 * written separately through localEulerAngles, so axes switched off keep their current angle.
 */
using System;
using UnityEngine;

[Serializable]
public class OnAwake_RandomRotation : MonoBehaviour
{
	public bool X;
	public float xMin;
	public float xMax;
	public bool Y;
	public float yMin;
	public float yMax;
	public bool Z;
	public float zMin;
	public float zMax;
	public bool Do_OnEnable;
	public bool Do_OnAwake;
	public Animator anim;

	public OnAwake_RandomRotation()
	{
		this.X = true;
		this.xMax = 360;
		this.Y = true;
		this.yMax = 360;
		this.Z = true;
		this.zMax = 360;
	}

	public virtual void Awake()
	{
		if (this.Do_OnAwake)
		{
			this.DoRotation();
		}
	}

	public virtual void OnEnable()
	{
		if (this.Do_OnEnable)
		{
			this.DoRotation();
		}
	}

	private void DoRotation()
	{
		if (this.X)
		{
			float angle = UnityEngine.Random.Range(this.xMin, this.xMax);
			Vector3 euler = this.transform.localEulerAngles;
			euler.x = angle;
			this.transform.localEulerAngles = euler;
		}
		if (this.Y)
		{
			float angle = UnityEngine.Random.Range(this.yMin, this.yMax);
			Vector3 euler = this.transform.localEulerAngles;
			euler.y = angle;
			this.transform.localEulerAngles = euler;
		}
		if (this.Z)
		{
			float angle = UnityEngine.Random.Range(this.zMin, this.zMax);
			Vector3 euler = this.transform.localEulerAngles;
			euler.z = angle;
			this.transform.localEulerAngles = euler;
		}
		// The Animator is enabled after the angles are set; if none is assigned or found, the
		// rotation still applies.
		if (!this.anim)
		{
			this.anim = this.gameObject.GetComponent<Animator>();
		}
		if (this.anim)
		{
			this.anim.enabled = true;
		}
	}
}
