/*
 * Keeps a Button non-interactable for delay seconds after Awake and, when delayOnFocus is set,
 * after every regain of application focus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class ButtonDelay:MonoBehaviour
{
	private Button b;
	public float delay;
	public bool delayOnFocus;
	public ButtonDelay () {
		delay=0.5f;
		delayOnFocus=true;
	}
	public virtual void Awake () {
		DisableButton();
	}
	private void DisableButton () {
		if(!(b))
			b=gameObject.GetComponent<Button>();
		b.interactable=false;
		StartCoroutine(DoDelay());
	}
	public virtual void OnApplicationFocus (  bool focusStatus)  {
		if(delayOnFocus && focusStatus==true)
		{
			DisableButton();
		}
	}
	/// <summary>
	/// If the GameObject is deactivated before the wait ends, Unity stops this coroutine, and the
	/// button stays non-interactable until DisableButton runs again.
	/// </summary>
	private IEnumerator DoDelay () {
		yield return new WaitForSeconds(delay);
		b.interactable=true;
	}
}
