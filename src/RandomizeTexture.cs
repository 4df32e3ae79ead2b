using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gives each instance one texture picked at random from the list on Start.
/// </summary>
[System.Serializable]
public class RandomizeTexture : MonoBehaviour
{
    private Material myMaterial;
    public List<Texture2D> textures = new List<Texture2D>();

	// Use this for initialization
	public virtual void Start ()
    {
        // no textures, no party
		if(textures.Count > 0)
        {
            // instance a material to use
            myMaterial = transform.gameObject.GetComponent<Renderer>().material;
            if (myMaterial)
                myMaterial.mainTexture = textures[Random.Range(0, textures.Count)];
        }
	}

    public virtual void OnDestroy()
    {
        if (myMaterial)
            DestroyImmediate(myMaterial);
    }
}
