/*
 * Holds one entry's content; Apply sends it to the assigned Lexicon, or to one found on the root
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LexiconItem : MonoBehaviour {
	public Lexicon lexicon;

	public string subjectTitle;
	public string quote;
	public string signature;
	public string detailText;
	public Sprite detailSprite;

	public void Apply()
	{
		if(!lexicon ) lexicon = transform.root.GetComponent<Lexicon>();
		if(lexicon) lexicon.Apply(this);
	}
	
}
