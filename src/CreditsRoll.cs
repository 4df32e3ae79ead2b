/*
 * Scrolls a block of credit lines upward and then hands over to the next block. Start fills
 * creditsText with lines lineMin through lineMax-1 of the credits asset. When enabled, the block
 * goes back to startY, and Update moves it up by scrollMe units per second. It activates
 * daisyChain near the end and then deactivates itself. The first block waits startDelay seconds
 * before moving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class CreditsRoll:MonoBehaviour
{
	public Text creditsText;
	public int lineMin;
	public int lineMax;
	public TextAsset credits;
	public float scrollMe;
	public string[] lines;
	public float startY;
	public float cutoff;
	public GameObject daisyChain;
	public bool isFirst;
	public bool isLast;
	public bool doScroll;
	public float startDelay;
	public CreditsRoll () {
		cutoff=1000;
		doScroll=true;
		startDelay=2.0f;
	}
	public virtual void OnEnable () {
		if(scrollMe!=0)
		{
			float y=startY;
			Vector3 _localPosition=this.transform.localPosition;
			_localPosition.y=y;
			this.transform.localPosition=_localPosition;
		}
		if(isFirst)
			doScroll=false;
		StartCoroutine(Delay());
	}
	public virtual void Update () {
		if(doScroll && scrollMe!=0)
		{
			float y=((this.transform.localPosition.y)+(((Time.deltaTime)*(scrollMe))));
			Vector3 _localPosition=this.transform.localPosition;
			_localPosition.y=y;
			this.transform.localPosition=_localPosition;
			// With a text 3000 units tall, the next block is activated at y 2500 and this one is
			// disabled at 3500.
			if(!(this.transform.localPosition.y<((cutoff)-(500))))
			{
				if(daisyChain)
					daisyChain.SetActive(true);
			}
			if(!(this.transform.localPosition.y<((cutoff)+(500))))
				this.gameObject.SetActive(false);
			
		}
	}
	/// <summary>
	/// Waits one frame so that Start has filled the text before its height is used as the cutoff,
	/// which stays 1000 until then.
	/// </summary>
	private IEnumerator Delay () {
		yield return null;
		cutoff=((RectTransform)this.creditsText.transform).rect.height;
		float y=startY;
		Vector3 _localPosition=this.transform.localPosition;
		_localPosition.y=y;
		this.transform.localPosition=_localPosition;
		if(isFirst)
		{
			yield return new WaitForSeconds(startDelay);
			doScroll=true;
		}
	}
	public virtual void Start () {
		if(creditsText)
		{
			lines=(credits.text).Split(new char[]{'\n'});
			// lineMax is exclusive, so clamping it to the line count shows the last line.
			if(lineMax>=lines.Length)
				lineMax=lines.Length;
			for(int i=lineMin;i<lineMax;i++)
			{
				creditsText.text=((creditsText.text)+(((lines[i])+("\n"))));
			}
		}
	}
}
