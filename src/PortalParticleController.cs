/*
 * Runs a one-shot portal effect from opening to self-removal. Start hides the core, collapses the
 * X scale (and Y when doYScale is set) to zero, waits idleTime and then hands off to Update's open
 * phase. Update grows the scale to targetXScalar. DoOpenDelay then shows the core after
 * idleOpenTime and, after displayTime more, sets doClose. Update's close phase shrinks only X back
 * to zero, and DoCloseDelay stops emission on the three particle systems and destroys the object
 * after closeDelay. Each phase hands over to the next by setting or clearing a bool flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PortalParticleController : MonoBehaviour
{

    public GameObject myCore;
    public ParticleSystem fringeParticles;
    public ParticleSystem lightningParticle;
    public ParticleSystem dribbleParticle;
    public float targetXScalar = 0.5f;
    public bool doXScale = false;
    public bool doYScale = true;
    public float idleTime = 1;
    public float xScaleSpeed = 1;
    public float idleOpenTime = 1;
    public float displayTime = 1;
    public bool doClose;
    public float closeSpeedMod = 2;
    public float closeDelay = 1;

    private float debugTimer;
    private float progress;

    // Use this for initialization
    public virtual IEnumerator Start()
    {
        myCore.SetActive(false);
        transform.localScale = new Vector3(0, transform.localScale.y, transform.localScale.z);
        if (doYScale)
        {
            transform.localScale = new Vector3(transform.localScale.x, 0, transform.localScale.z);
        }

        // Start runs as a coroutine, so the scale stays collapsed for idleTime seconds before the
        // open phase starts.
        yield return new WaitForSeconds(idleTime);
        doXScale = true;
    }

    public virtual void Update()
    {
        debugTimer += Time.deltaTime;

        if (doXScale)
        {
            // progress is shared by the open and close phases and reset to 0 at the end of each, so
            // both lerps run from 0 to 1. At xScaleSpeed 1 the open takes about one second.
            progress += Time.deltaTime * xScaleSpeed;
            var lerpyXScale = Mathf.Lerp(0, targetXScalar, progress);
            transform.localScale = new Vector3(lerpyXScale, transform.localScale.y, transform.localScale.z);
            if (doYScale)
            {
                // Y grows on the same curve and to the same targetXScalar as X, so X and Y stay
                // equal while the portal opens.
                var lerpyYScale = Mathf.Lerp(0, targetXScalar, progress);
                transform.localScale = new Vector3(transform.localScale.x, lerpyYScale, transform.localScale.z);
            }
            // Snap to the exact target because progress overshoots 1 on the last frame; clearing
            // doXScale here keeps DoOpenDelay from starting twice.
            if (progress >= 1)
            {
                transform.localScale = new Vector3(targetXScalar, transform.localScale.y, transform.localScale.z);
                if (doYScale)
                {
                    transform.localScale = new Vector3(transform.localScale.x, targetXScalar, transform.localScale.z);
                }
                progress = 0;
                doXScale = false;
                StartCoroutine(DoOpenDelay());
            }
        }

        if (doClose)
        {
            // The close advances closeSpeedMod units of progress per second, so with the default 2
            // it finishes in about half a second. Only X shrinks, so Y keeps its opened value.
            progress += Time.deltaTime * closeSpeedMod;
            var lerpyXScale = Mathf.Lerp(targetXScalar, 0, progress);
            transform.localScale = new Vector3(lerpyXScale, transform.localScale.y, transform.localScale.z);
            if (progress >= 1)
            {
                transform.localScale = new Vector3(0, transform.localScale.y, transform.localScale.z);
                progress = 0;
                doClose = false;
                StartCoroutine(DoCloseDelay());
            }
        }
    }

    IEnumerator DoOpenDelay()
    {
        yield return new WaitForSeconds(idleOpenTime);
        myCore.SetActive(true);
        yield return new WaitForSeconds(displayTime);
        doClose = true;
    }

    IEnumerator DoCloseDelay()
    {
        // Emission stops here, and closeDelay gives particles already emitted time to play out
        // before Destroy.
        fringeParticles.enableEmission = false;
        lightningParticle.enableEmission = false;
        dribbleParticle.enableEmission = false;
        yield return new WaitForSeconds(closeDelay);
        Destroy(gameObject);
    }
}
