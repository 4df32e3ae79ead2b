/*
 * Lets a scorch mark live a random lifeMin to lifeMax seconds. It then shrinks uniformly from its
 * starting X scale until it reaches zero, and is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class ScorchParticle : MonoBehaviour
{
    public float lifeMax = 120;
    public float lifeMin = 60;
    private float lifeTimer = 60;
    private bool doDeath;
    private float deathScalar;

    public virtual void Start()
    {
        deathScalar = gameObject.transform.localScale.x;
        lifeTimer = Random.Range(lifeMin, lifeMax);

    }

    public virtual void Update()
    {
        if (lifeTimer > 0)
        {
            lifeTimer -= Time.deltaTime;
            if (lifeTimer < 0)
                doDeath = true;
        }

        if(doDeath == true)
        {
            gameObject.transform.localScale = new Vector3(deathScalar, deathScalar, deathScalar);
            // It shrinks at 0.1 per second, so a mark with X scale 1 takes ten seconds to vanish.
            deathScalar -= Time.deltaTime * 0.1f;
            if (deathScalar <= 0)
                Destroy(gameObject);

        }

    }
}
