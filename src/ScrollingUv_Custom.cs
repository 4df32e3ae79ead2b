using UnityEngine;

/// <summary>
/// Scrolls the named texture property by accumulating offsets each frame.
/// </summary>
[System.Serializable]
public class ScrollingUv_Custom : MonoBehaviour
{
    public string textureString;
    public float scrollU = 0.5f;
    public float scrollV = 0.5f;
    public bool enableScrolling = false;
    public Material scrollMat;

    private float uOffset;
    private float vOffset;
    private bool ownMat;

    // Use this for initialization
    public virtual void Start()
    {
        // Without an assigned material it takes the renderer's own copy, which is destroyed with
        // this object; an assigned scrollMat is left alone.
        if (!scrollMat)
        {
            scrollMat = gameObject.GetComponent<Renderer>().material;
            ownMat = true;
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (enableScrolling)
        {
            uOffset += (Time.deltaTime * scrollU);
            vOffset += (Time.deltaTime * scrollV);

            // Resetting at 100 keeps the float from losing precision; a texture that repeats sees
            // no jump at whole numbers.
            if (uOffset > 100)
                uOffset = 0;
            if (vOffset > 100)
                vOffset = 0;

            scrollMat.SetTextureOffset(textureString, new Vector2(uOffset, vOffset));
        }
    }

    public virtual void OnDestroy()
    {
        if (ownMat && scrollMat)
            DestroyImmediate(scrollMat);
    }
}
