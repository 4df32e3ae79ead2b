/*
 * Moves a shot from startPos to targetPos, then spawns explosions, fades its light and destroys
 * itself. Trigger, or setting go, starts the flight. Reaching the target starts Explode, which
 * switches Update into its dying branch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ShotController : MonoBehaviour
{
    public Vector3 startPos = new Vector3(0, 0, 0);
    public Vector3 targetPos = new Vector3(0, 0, 0);
    private float progress;
    public bool go;
    public float speedMod = 0.5f;
    public GameObject myExplosion;
    public int explosionCount = 1;
    public float dieTime = 1;
    private bool die;
    public ParticleSystem myParticle;
    public Light myLight;
    public TrailRenderer myTrail;
    private float timer;

    public virtual void Start()
    {
    }

    public virtual void Trigger()
    {
        go = true;
        myParticle.enableEmission = true;
    }

    public virtual void Update()
    {
        timer += Time.deltaTime;
        if (go == true)
        {
            progress+= Time.deltaTime * speedMod;
            // Lerp clamps, so the shot stops on targetPos when progress reaches 1.
            transform.position = Vector3.Lerp(startPos, targetPos, progress);
            if (progress >= 1)
            { 
               // StartCoroutine runs Explode up to its first yield at once, so go is already false
               // and only one Explode starts.
               StartCoroutine(Explode());
            }
        }

        if (die == true)
        {
            if(myLight != null)
            {
                if (myLight.intensity > 0)
                    myLight.intensity -= Time.deltaTime * 2;
            }

            if (timer > dieTime)
                Die();
        }
    }

    public virtual IEnumerator Explode()
    {
        // Turns dieTime from a duration into a deadline on timer: a hit at timer 2.3 with dieTime
        // 1 means the shot dies once timer passes 3.3.
        dieTime += timer;
        go = false;
        die = true;

        if (myExplosion != null)
        {
            // Copies spawn 0.1 s apart, each at the shot's position when it is created.
            for (int i = 1; i <= explosionCount; i++)
            {
                Instantiate(myExplosion, transform.position, Quaternion.identity);
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    public virtual void Die()
    {
        Destroy(gameObject);
    }

    public virtual void Reset()
    {
        // Rewinds the flight to startPos and spawns one explosion there; go and die keep their
        // values.
        progress = 0;
        transform.position = startPos;
        if (myExplosion != null)
        {
            Instantiate(myExplosion, transform.position, Quaternion.identity);
        }
    }
}
