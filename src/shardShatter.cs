/*
 * Animates one shield shard. When shattered is set, the shard jitters in size, pauses 0.3 s, then
 * fades its material alpha while swelling toward a random scale. The parent sets force and
 * shattered. cracked makes the jitter happen once, and the material copy taken in Start is
 * destroyed with the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class shardShatter : MonoBehaviour
{
    public Material myMaterial;
    public bool shattered;
    public float rando = 1;
    private Vector3 randoRotation = new Vector3(0, 0, 0);
    public Rigidbody myRigidbody;
    private bool triggered;
    public float force = 1;
    private bool cracked;
    private Color baseColor;
    private float baseAlpha;
    public float fadeSpeed = 3;

    public virtual void Start()
    {
        myMaterial = transform.GetComponentInChildren<Renderer>().material;
        baseColor = myMaterial.color;
        baseAlpha = baseColor.a;
        rando = Random.Range(1, force);
        randoRotation.Normalize();
    }

    public virtual void Update()
    {
        if (shattered == true)
        {
            if (!cracked)
            {
                // Clearing shattered here keeps the shard idle during DoCrack's wait; DoCrack sets
                // it again to start the fade branch.
                shattered = false;
                cracked = true;
                StartCoroutine(DoCrack());
            }
            else
            {
                // At fadeSpeed 3, an alpha of 1 reaches zero in about a third of a second.
                baseColor.a -= Time.deltaTime * fadeSpeed;
                myMaterial.SetColor("_Color", baseColor);
                transform.localScale += ((Vector3.one * rando) - transform.localScale) * 0.3f;
            }
        }
    }

    public virtual void OnDestroy()
    {
        if (myMaterial)
            DestroyImmediate(myMaterial);
    }

    public virtual IEnumerator DoCrack()
    {
        rando = Random.Range(0.95f, 1.05f);
        transform.localScale = Vector3.one * rando;
        yield return new WaitForSeconds(0.3f);
        // With force 4, the shard swells toward a scale between 2 and 4.
        rando = Random.Range(force * 0.5f, force);
        shattered = true;
    }

    public virtual void DoBreak()
    {
        rando = Random.Range(0.95f, 1.05f);
        transform.localScale = Vector3.one * rando;
    }
}
