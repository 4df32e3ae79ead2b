/*
 * Scrolls the main and bump textures of this renderer's own material copy, with offsets derived
 * from Time.time. The copy is destroyed with the object.
 */
using UnityEngine;


[System.Serializable]
public class ScrollingUv : MonoBehaviour
{
    public float scrollU = 0.5f;
    public float scrollV = 0.5f;
    public bool enableScrolling = false;
    public bool doSporadicScroll;
    public float scrollU_sporadic;
    public float scrollV_sporadic;
    public Material scrollMat;

    private float uOffset;
    private float vOffset;

    public Material mat;

    // Use this for initialization
    public virtual void Start()
    {
        mat = gameObject.GetComponent<Renderer>().material;

    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (enableScrolling == true && mat)
        {
            // Offsets wrap into 0 to 1 for positive speeds: scrollU 0.5 at Time.time 3.4 gives 1.7
            // % 1 = 0.7.
            uOffset = ((Time.time * scrollU) % 1);
            vOffset = ((Time.time * scrollV) % 1);
            if (doSporadicScroll)
            {
                // The sporadic term draws a new random speed each frame and is multiplied by the
                // full Time.time, so it is not wrapped and jumps from frame to frame.
                uOffset += ((Time.time * (Random.Range(0, scrollU_sporadic) % 1)));
                vOffset += ((Time.time * (Random.Range(0, scrollV_sporadic) % 1)));
            }
            // Both maps get the same offset, so the normal map stays aligned with the main
            // texture.
            if(mat.HasProperty("_MainTex"))
                mat.SetTextureOffset("_MainTex", new Vector2(uOffset, vOffset));
            if (mat.HasProperty("_BumpMap"))
                mat.SetTextureOffset("_BumpMap", new Vector2(uOffset, vOffset));
        }
    }

    public virtual void OnDestroy()
    {
        if(mat)
            DestroyImmediate(mat);
    }
}
