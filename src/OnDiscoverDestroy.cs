/*
 * Destroys its own GameObject when it receives the SM_RoomDiscovered call.
 */
using System;
using UnityEngine;

[Serializable]
public class OnDiscoverDestroy : MonoBehaviour
{
	public OnDiscoverDestroy()
	{
	}

	public virtual void SM_RoomDiscovered()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
