/*
 * Shows one LexiconItem's text and image in UI fields. Apply stores the item and calls Refresh.
 * Refresh clears the fields and copies the item's strings with each "<BRK>" turned into a line
 * break. It shows the detail image only when the item has a sprite, and then clears activeItem.
 * Enabling the object shows defaultDisplay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Lexicon : MonoBehaviour {
	public Text subjectTitle;
	public Text quote;
	public Text signature;
	public Text detailText;
	public Image detailImage;

	public LexiconItem activeItem;
	public LexiconItem defaultDisplay;

	public List<GameObject> subjects = new List<GameObject>();

	public void HideAllSubjects()
	{
		foreach(GameObject gameObject in subjects) {
			// Null and destroyed entries are skipped.
			if(gameObject) gameObject.SetActive(false);
		}
	}
	public void CloseLexicon()
	{
		this.gameObject.SetActive( false );
	}

	public void OnEnable()
	{
		Clear();
		Apply(defaultDisplay);
	}

	public void Apply(LexiconItem i)
	{
		activeItem = i;
		Refresh();
	}
	public void Refresh()
	{
		Clear();
		if(activeItem) {
			subjectTitle.text = activeItem.subjectTitle.Replace("<BRK>", "\n");
			quote.text = activeItem.quote.Replace("<BRK>", "\n");
			signature.text = activeItem.signature.Replace("<BRK>", "\n");
			detailText.text = activeItem.detailText.Replace("<BRK>", "\n");
			if(activeItem.detailSprite != null) {
				detailImage.sprite = activeItem.detailSprite;
				detailImage.gameObject.SetActive( true );
			}
		}
		// Because activeItem is cleared here, a later Refresh without a new Apply shows empty
		// fields.
		activeItem = null;
	}
	public void Clear()
	{
		detailImage.gameObject.SetActive( false );
        subjectTitle.text = string.Empty;
		quote.text = string.Empty; 
		signature.text = string.Empty; 
		detailText.text = string.Empty;
	}
}
