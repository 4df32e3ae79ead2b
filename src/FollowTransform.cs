/*
 * Each frame copies the chosen axes of a target's position plus offset onto this object, in world
 * or local space, and can also copy its forward direction or local rotation. X, Y and Z choose
 * which axes follow; the others keep their own values. Start can find the target by name, and with
 * no target the object can destroy itself.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform;
	public bool faceForward;
	private Transform thisTransform;
	private RectTransform thisRectTransform;
	public Vector3 offset;
	public bool X;
	public bool Y;
	public bool Z;
	public bool useLocalPosition;
	public bool matchLocalRotation;
	public bool snapToBattleBgCam;
	public bool destroyIfNullTarget;

	public FollowTransform()
	{
		X = true;
		Y = true;
		Z = true;
	}

	public virtual void Start()
	{
		thisTransform = base.transform;
		// The RectTransform is kept for the branch used when thisTransform is missing.
		thisRectTransform = gameObject.GetComponent<RectTransform>();
		// An active object named BattleBgCamera must exist when this runs, as the result of Find
		// is used directly.
		if (snapToBattleBgCam) targetTransform = GameObject.Find("BattleBgCamera").transform;
	}

	public virtual void Update()
	{
		// A destroyed target compares equal to null in Unity, so following stops and the
		// destroyIfNullTarget rule applies.
		if (targetTransform)
		{
			if (thisTransform)
			{
				if (X)
				{
					// Example: target at world x 4 with offset.x 1 puts this object at world x 5.
					// With useLocalPosition the target's local x goes into this object's local x,
					// which only lines up when both share a parent space.
					if (!useLocalPosition)
					{
						float value = targetTransform.position.x + offset.x;
						var position = thisTransform.position;
						position.x = value;
						thisTransform.position = position;
					}
					else
					{
						float value = targetTransform.localPosition.x + offset.x;
						var position = thisTransform.localPosition;
						position.x = value;
						thisTransform.localPosition = position;
					}
				}
				if (Y)
				{
					if (!useLocalPosition)
					{
						float value = targetTransform.position.y + offset.y;
						var position = thisTransform.position;
						position.y = value;
						thisTransform.position = position;
					}
					else
					{
						float value = targetTransform.localPosition.y + offset.y;
						var position = thisTransform.localPosition;
						position.y = value;
						thisTransform.localPosition = position;
					}
				}
				if (Z)
				{
					if (!useLocalPosition)
					{
						float value = targetTransform.position.z + offset.z;
						var position = thisTransform.position;
						position.z = value;
						thisTransform.position = position;
					}
					else
					{
						float value = targetTransform.localPosition.z + offset.z;
						var position = thisTransform.localPosition;
						position.z = value;
						thisTransform.localPosition = position;
					}
				}
			}
			else
			{
				if (thisRectTransform)
				{
					if (X)
					{
						if (!useLocalPosition)
						{
							float value = targetTransform.position.x + offset.x;
							var position = thisRectTransform.position;
							position.x = value;
							thisRectTransform.position = position;
						}
						else
						{
							float value = targetTransform.localPosition.x + offset.x;
							var position = thisRectTransform.localPosition;
							position.x = value;
							thisRectTransform.localPosition = position;
						}
					}
					if (Y)
					{
						if (!useLocalPosition)
						{
							float value = targetTransform.position.y + offset.y;
							var position = thisRectTransform.position;
							position.y = value;
							thisRectTransform.position = position;
						}
						else
						{
							float value = targetTransform.localPosition.y + offset.y;
							var position = thisRectTransform.localPosition;
							position.y = value;
							thisRectTransform.localPosition = position;
						}
					}
					if (Z)
					{
						if (!useLocalPosition)
						{
							float value = targetTransform.position.z + offset.z;
							var position = thisRectTransform.position;
							position.z = value;
							thisRectTransform.position = position;
						}
						else
						{
							float value = targetTransform.localPosition.z + offset.z;
							var position = thisRectTransform.localPosition;
							position.z = value;
							thisRectTransform.localPosition = position;
						}
					}
				}
			}
		}
		else
		{
			// With destroyIfNullTarget off, the object stays where it last was.
			if (destroyIfNullTarget) UnityEngine.Object.Destroy(gameObject);
		}
		// Rotation is copied after position and needs a live target. If both flags are set, the
		// local rotation copy runs last and wins.
		if (faceForward && targetTransform && thisTransform)
		{
			thisTransform.forward = targetTransform.forward;
		}
		if (matchLocalRotation && targetTransform && thisTransform)
		{
			thisTransform.localEulerAngles = targetTransform.localEulerAngles;
		}
	}

	public virtual void Main()
	{
	}
}
