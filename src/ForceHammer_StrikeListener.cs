/*
 * Forwards an Event_Impact call on this object to the assigned ForceHammerController, which must
 * be set.
 */
using System;
using UnityEngine;

[Serializable]
public class ForceHammer_StrikeListener : MonoBehaviour
{
	public ForceHammerController controller;

	public virtual void Event_Impact()
	{
		controller.Event_Impact();
	}

	public virtual void Main()
	{
	}
}
