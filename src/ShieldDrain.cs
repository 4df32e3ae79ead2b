/*
 * Tints a shield toward a fixed purple, holds it briefly, then pulls it toward targetPosition
 * while easing its scale to targetScale, and destroys it later. Start captures the world position
 * and the child renderer's material copy, which OnDestroy destroys.
 */
using UnityEngine;

[System.Serializable]
public class ShieldDrain : MonoBehaviour
{
    public Vector3 targetScale = new Vector3(1, 1, 1);
    public Vector3 targetPosition = new Vector3(0, 0.1f, -0.1f);
    public float dieTime = 5;
    private Vector3 startPos = new Vector3(0, 0, 0);
    private float lerp;
    private float progress;
    private float idleTime = 0.5f;
    private bool suckItIn;
    private Color myColor = new Color(0.531f, 0.0f, 1.0f, 0.569f);// 136, 0, 255, 145);
    private Color originalColor;
    private Color lerpedColor;
    private Material matInstance;
    public bool doRotate;

    public virtual void Start()
    {
        startPos = transform.position;
        var shieldRenderer = gameObject.GetComponentInChildren<Renderer>();
        if(shieldRenderer)
        {
            matInstance = shieldRenderer.material;
            originalColor = matInstance.GetColor("_Color");
        }
    }

    public virtual void OnDestroy()
    {
        if (matInstance)
            DestroyImmediate(matInstance);
    }

    public virtual void Update()
    {
        // At 2 per second the tint completes in about half a second; Color.Lerp clamps any
        // overshoot past 1.
        if (progress < 1)
            progress += Time.deltaTime * 2;

        if(matInstance != null)
        {
            lerpedColor = Color.Lerp(originalColor, myColor, progress);
            matInstance.SetColor("_Color", lerpedColor);
        }

        lerp += Time.deltaTime;
        if(lerp > idleTime && !suckItIn)
        {
            suckItIn = true;
            // lerp is reused. It first times the idleTime hold, then restarts at 0 to drive the
            // move and the dieTime countdown, so with defaults the shield lives about 0.5 + 5
            // seconds.
            lerp = 0;
        }

        if(suckItIn == true)
        {
            transform.position = Vector3.Slerp(startPos, targetPosition, lerp * 2);
            // Scale closes 20% of the remaining gap each frame, so its pace depends on frame rate
            // and it approaches targetScale without snapping.
            transform.localScale += ((targetScale - transform.localScale) * 0.2f);
        }

        if (lerp > dieTime)
            Destroy(gameObject);
    }
}
