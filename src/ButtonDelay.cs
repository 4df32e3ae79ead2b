using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Keeps a Button non-interactable for delay seconds after awaking and, optionally, after the app
/// regains focus.
/// </summary>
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
		ButtonDelay self_=this;
		self_.DisableButton();
	}
	private void DisableButton () {
		ButtonDelay self_=this;
		// The Button is cached on first use; the object must have one.
		if(!(b))
			b=gameObject.GetComponent<Button>();
		b.interactable=false;
		StartCoroutine(self_.DoDelay());
	}
	public virtual void OnApplicationFocus (  bool focusStatus)  {
		ButtonDelay self_=this;
		if(delayOnFocus && focusStatus==true)
		{
			self_.DisableButton();
		}
	}
	private IEnumerator DoDelay () {
		yield return new WaitForSeconds(delay);
		b.interactable=true;
	}
}
