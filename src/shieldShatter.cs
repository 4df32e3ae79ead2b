/*
 * Grows a shield from 0.1 to targetScale, shatters its child shards after holdTime and destroys
 * itself once timer passes destroyTime. Every direct child needs a shardShatter component.
 * KillYourself instead jitters the shards and removes only this component, so the object and
 * shards stay and no timed shatter or destroy follows.
 */
using UnityEngine;

[System.Serializable]
public class shieldShatter : MonoBehaviour
{
    public float holdTime = 1;
    private bool triggered;
    public float shatterForce = 1;
    private bool shattered;
    private float timer;
    public float destroyTime = 2;
    private Material myMaterial;
    private bool doDeploy = true;
    public Vector3 targetScale = new Vector3(0, 0, 0);
    private float lerp = 0;
    
    public virtual void Start()
    {
        transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        
    }

    public virtual void Update()
    {
        timer += Time.deltaTime;
        if(doDeploy == true && lerp <= 1)
        {
            // Each frame closes 30% of the remaining gap to 1: 0.3, 0.51, 0.657 and so on.
            lerp+= (1 - lerp) * 0.3f;
            transform.localScale = Vector3.Lerp(new Vector3(0.1f, 0.1f, 0.1f),targetScale, lerp);
            if(lerp >= 1)
            {
                lerp = 1;
                doDeploy = false;
                transform.localScale = targetScale;
            }
        }
        
        if (!triggered && timer > holdTime)
        {
            triggered = true;
            ShatterChildren();
        }
        // destroyTime counts from spawn on the same timer, so holdTime 1 and destroyTime 2 leave
        // the shards one second to fade.
        if (triggered == true && timer > destroyTime)
            Destroy(gameObject);
    }

    public virtual void ShatterChildren()
    {
        foreach (Transform t in transform)
        {
            t.gameObject.GetComponent<shardShatter>().force = shatterForce;
            t.gameObject.GetComponent<shardShatter>().shattered = true;
        }
    }

    public virtual void BreakChildren()
    {
        foreach (Transform t in transform)
        {
            t.gameObject.GetComponent<shardShatter>().DoBreak();
        }
    }

    public virtual void KillYourself()
    {
        triggered = false;
        BreakChildren();
        Destroy(this);
    }
}
