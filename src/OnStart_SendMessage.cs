/*
 * Sends a named message to target after an optional delay, started from Start or from each
 * OnEnable as useOnEnable chooses. With an empty argument the message goes out without a
 * parameter; otherwise the argument string is passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class OnStart_SendMessage : MonoBehaviour
{
	public GameObject target;
	public string message;
	public string argument;
	public float delay;
	public bool destroyOnSend;
	public bool useOnEnable;

	public OnStart_SendMessage()
	{
		this.message = string.Empty;
		this.argument = string.Empty;
		this.destroyOnSend = true;
	}

	public virtual void Start()
	{
		if (!this.useOnEnable)
		{
			this.StartCoroutine(this.SendTheMessage());
		}
	}

	public virtual void OnEnable()
	{
		if (this.useOnEnable == true)
		{
			this.StartCoroutine(this.SendTheMessage());
		}
	}

	private IEnumerator SendTheMessage()
	{
		if (!(delay <= 0)) yield return new WaitForSeconds(delay);
		if (target && message != string.Empty)
		{
			if (argument == string.Empty)
			{
				target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				target.SendMessage(message, argument, SendMessageOptions.DontRequireReceiver);
			}
			// The component removes itself only after a message was sent; with no target or an
			// empty message it stays in place.
			if (this.destroyOnSend)
			{
				UnityEngine.Object.Destroy(this);
			}
		}
	}
}
