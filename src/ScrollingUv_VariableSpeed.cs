/*
 * Scrolls the main and bump textures of this renderer's material copy while the V speed ramps from
 * scrollV_base to scrollV_max.
 */
using UnityEngine;

[System.Serializable]
public class ScrollingUv_VariableSpeed : MonoBehaviour
{
    public float scrollU = 0.5f;
    public float scrollV_base = 0.5f;
    public float scrollV_max = 0.5f;
    public float scrollV = 0.5f;
    public bool enableScrolling = false;
    public Material scrollMat;

    public float timer;
    public float derp;
    public float speed = 1;

    public Material mat;

    // Use this for initialization
    public virtual void Start()
    {
        mat = gameObject.GetComponent<Renderer>().material;

    }

    // Update is called once per frame
    public virtual void Update()
    {
        // timer advances even while scrolling is disabled, so enabling scrolling later resumes at
        // the offset for the elapsed time.
        timer += Time.deltaTime;
        var uOffset = ((timer * scrollU) % 1);
        var vOffset = ((timer * scrollV) % 1);
        if (enableScrolling == true && mat)
        {
            if (mat.HasProperty("_MainTex"))
                mat.SetTextureOffset("_MainTex", new Vector2(uOffset, vOffset));
            if (mat.HasProperty("_BumpMap"))
                mat.SetTextureOffset("_BumpMap", new Vector2(uOffset, vOffset));
        }

        derp += Time.deltaTime * speed;
        // Mathf.Lerp clamps derp, so scrollV reaches scrollV_max after 1/speed seconds (one second
        // at speed 1) and stays there.
        scrollV = Mathf.Lerp(scrollV_base, scrollV_max, derp);
    }

    public virtual void OnDestroy()
    {
        if (mat)
            DestroyImmediate(mat);
    }
}
