/*
 * Builds a three-part pass phrase using a scene-wide instance found on first use. GenPassPhrase
 * picks one random entry from each word list, stores the picks and returns them joined with no
 * separator. GetWord returns a stored pick by position 1 to 3, so it reflects the last
 * GenPassPhrase call. GetWordExcluding draws a random word from one list, skipping any word that
 * appears in a given list.
 */
using System;
using UnityEngine;

[Serializable]
public class PassPhrase : MonoBehaviour
{
	public string[] wordOne;
	public string[] wordTwo;
	public string[] wordThree;
	public string passPhrase;
	private string _wordOne;
	private string _wordTwo;
	private string _wordThree;
	[NonSerialized]
	private static PassPhrase _instance;

	public PassPhrase()
	{
	}

	public static string GenPassPhrase()
	{
		return PassPhrase.GetInstance().iGenPassPhrase();
	}

	private string iGenPassPhrase()
	{
		this.passPhrase = string.Empty;
		this._wordOne = this.wordOne[UnityEngine.Random.Range(0, this.wordOne.Length)];
		this._wordTwo = this.wordTwo[UnityEngine.Random.Range(0, this.wordTwo.Length)];
		this._wordThree = this.wordThree[UnityEngine.Random.Range(0, this.wordThree.Length)];
		this.passPhrase = this._wordOne + this._wordTwo + this._wordThree;
		return this.passPhrase;
	}

	public static string GetWord(int index)
	{
		return PassPhrase.GetInstance().iGetWord(index);
	}

	private string iGetWord(int index)
	{
		string word = string.Empty;
		if (index == 1)
		{
			word = this._wordOne;
		}
		else if (index == 2)
		{
			word = this._wordTwo;
		}
		else if (index == 3)
		{
			word = this._wordThree;
		}
		else
		{
			// Any index other than 1, 2 or 3 logs a message and returns an empty string.
			Debug.Log(this + " could not find word to match index of " + index);
		}
		return word;
	}

	public static string GetWordExcluding(int index, UnityScript.Lang.Array dontUse)
	{
		return PassPhrase.GetInstance().iGetWordExcluding(index, dontUse);
	}

	private string iGetWordExcluding(int index, UnityScript.Lang.Array dontUse)
	{
		// "null" marks excluded entries in the copied list, and the loop below redraws until it
		// lands on an unmarked one.
		string result = "null";
		string[] words = null;
		int c = 0;
		if (index == 1)
		{
			words = new string[this.wordOne.Length];
			for (c = 0; c < words.Length; c++)
			{
				words[c] = this.wordOne[c];
			}
		}
		else if (index == 2)
		{
			words = new string[this.wordTwo.Length];
			for (c = 0; c < words.Length; c++)
			{
				words[c] = this.wordTwo[c];
			}
		}
		else if (index == 3)
		{
			words = new string[this.wordThree.Length];
			for (c = 0; c < words.Length; c++)
			{
				words[c] = this.wordThree[c];
			}
		}
		else
		{
			Debug.Log(this + " could not find word to match index of " + index);
		}
		for (c = 0; c < words.Length; c++)
		{
			for (int e = 0; e < dontUse.length; e++)
			{
				if (words[c] == dontUse[e] as string)
				{
					words[c] = "null";
				}
			}
		}
		// The draw is over the whole list and repeats on marked entries, so the result is uniform
		// over the words left; the loop ends only if at least one entry is unmarked.
		while (result == "null")
		{
			result = words[UnityEngine.Random.Range(0, words.Length)];
		}
		return result;
	}

	public static PassPhrase GetInstance()
	{
		if (PassPhrase._instance == null)
		{
			// The instance is cached after the first successful search. While none exists, each
			// call searches again and logs an error, and callers get null.
			PassPhrase._instance = (PassPhrase)UnityEngine.Object.FindObjectOfType(typeof(PassPhrase));
			if (PassPhrase._instance == null)
			{
				Debug.LogError("PassPhrase.GetInstance(): No PassPhrase component found!  Make sure there's exactly one in the scene somewhere if it will be used!");
			}
		}
		return PassPhrase._instance;
	}
}
