/*
 * Types a string into a UI Text one letter every letterPause seconds. In normal mode, Start takes
 * the word (from the Text itself when useWordsInText is set) and clears the Text. If
 * triggerOnAwake is set it then runs TypeText, which may add endExtraText after a pause and then
 * activates enableWhenComplete; instaShow shows everything at once instead. In hacking mode, Start
 * only finds "Core", and callers start DoHackingTyper; once that finishes, Update blinks a
 * trailing underscore until Stop or Clear is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class AutoTyper:MonoBehaviour
{
	public float startDelay;
	public bool triggerOnAwake;
	public float letterPause;
	public string word;
	public Text textBox;
	public bool useWordsInText;
	public GameObject[] enableWhenComplete;
	public bool instaShow;
	public float endExtraDelay;
	public string endExtraText;
	public bool isHacking;
	private bool doCursor;
	private string cursorString;
	private float cursorTimer;
	private float cursorBlinkTime;
	private bool flip;
	private bool isHackTyping;
	private GameObject CoreObject;
	public AutoTyper () {
		startDelay=1.0f;
		triggerOnAwake=true;
		letterPause=0.2f;
		endExtraText="? ";
		cursorBlinkTime=0.2f;
	}
	public virtual void Start () {
		if(!(isHacking))
		{
			if(useWordsInText)
				word=textBox.text;
			textBox.text=string.Empty;
			if(!(instaShow))
			{
				if(triggerOnAwake)
					StartCoroutine(TypeText());
			}
			else
			{
				textBox.text=word;
				foreach(GameObject item in enableWhenComplete)
				{
					if(item)
						item.SetActive(true);
				}
				
			}
		}
		else
		{
			if(CoreObject==null)
				CoreObject=GameObject.Find("Core");
		}
	}
	public virtual void Update () {
		if (isHacking == true && doCursor == true)
		{
			cursorTimer=((cursorTimer)+(Time.deltaTime));
			// Each time more than cursorBlinkTime has passed, it either appends an underscore or
			// removes the last character, so the text switches between t and t+"_", staying 0.2 s
			// in each state by default.
			if(!(cursorTimer<=cursorBlinkTime))
			{
				if(!(flip))
					cursorString=((cursorString)+("_"));
				else
					cursorString=cursorString.Substring(0,((cursorString.Length)-(1)));
				flip=!(flip);
				textBox.text=cursorString;
				cursorTimer=0;
			}
		}
	}
	public virtual void Clear () {
		textBox.text=string.Empty;
		StopAllCoroutines();
		gameObject.SetActive(false);
	}
	public virtual void Stop () {
		doCursor=false;
		// Resetting isHackTyping here matters: StopAllCoroutines would otherwise leave it true,
		// and every later DoHackingTyper call would be ignored.
		isHackTyping=false;
		StopAllCoroutines();
	}
	public virtual IEnumerator DoHackingTyper (string t) {
		// A call made while hack typing is still running is ignored, not queued.
		if(!(isHackTyping))
		{
			isHackTyping=true;
			textBox.text=string.Empty;
			if(!(startDelay<=0))
				yield return new WaitForSeconds(startDelay);
			foreach(char letter in t)
			{
				if(CoreObject!=null)
				{
					CoreObject.SendMessage("SM_Boop",SendMessageOptions.DontRequireReceiver);
				}
				textBox.text=((textBox.text)+(letter));
				yield return new WaitForSeconds(letterPause);
			}
			textBox.text=t;
			cursorString=t;
			flip=false;
			cursorTimer=0;
			doCursor=true;
			isHackTyping=false;
		}
	}
	public virtual IEnumerator TypeText () {
		if(!(startDelay<=0))
			yield return new WaitForSeconds(startDelay);
		foreach(char letter in word)
		{
			textBox.text=((textBox.text)+(letter));
			yield return new WaitForSeconds(letterPause);
		}
		if(!(endExtraDelay<=0))
		{
			yield return new WaitForSeconds(endExtraDelay);
			textBox.text=((textBox.text)+(endExtraText));
		}
		foreach(GameObject item in enableWhenComplete)
		{
			if(item)
				item.SetActive(true);
		}
		
	}
}
