/*
 * Fills a UI Text each time the object is enabled. It uses a one-shot override string if one is
 * set, or else prefix plus a random entry of strings plus append. SetOverride stores the override
 * and applies it at once by calling OnEnable directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class OnEnable_SetText : MonoBehaviour
{
	public Text textBox;
	public string prefix;
	public List<string> strings;
	public string append;
	public string overrideText;

	public OnEnable_SetText()
	{
		this.prefix = string.Empty;
		this.strings = new List<string>();
		this.append = string.Empty;
		this.overrideText = string.Empty;
	}

	public virtual void Awake()
	{
		if (!textBox)
		{
			textBox = this.gameObject.GetComponent<Text>();
		}
	}

	public virtual void SetOverride(string t)
	{
		this.overrideText = t;
		this.OnEnable();
	}

	public virtual void OnEnable()
	{
		if (textBox)
		{
			if (this.overrideText != string.Empty)
			{
				textBox.text = this.overrideText;
				// Clearing it makes the override apply once; the next enable goes back to random
				// text, and with an empty strings list the text is left as it is.
				this.overrideText = string.Empty;
			}
			else if (this.strings.Count > 0)
			{
				textBox.text = string.Empty;
				if (this.prefix != string.Empty)
				{
					textBox.text = this.prefix;
				}
				textBox.text = textBox.text + strings[UnityEngine.Random.Range(0, strings.Count)];
				if (this.append != string.Empty)
				{
					textBox.text = textBox.text + this.append;
				}
			}
		}
	}
}
