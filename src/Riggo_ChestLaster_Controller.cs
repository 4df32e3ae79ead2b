/*
 * Fires a burst of child bolts, then removes itself. SM_PrepAllLasers turns on every child
 * particle system. SM_FireAllLasers launches each child BoltControl in turn, with its current
 * position as the start and a random target, then destroys the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Riggo_ChestLaster_Controller : MonoBehaviour
{
    public ParticleSystem[] myParticles;
    public BoltControl[] myBolts;
    public BoltControl.MovementType shotMovement;
    public float shotYield = 0.1f;
    public float shotSpeed = 2;
    public float destroyDelay = 3;
    
    public virtual void SM_PrepAllLasers()
    {
        myParticles = GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem ps in myParticles)
            ps.enableEmission = true;
    }

    public virtual IEnumerator SM_FireAllLasers()
    {
        myBolts = GetComponentsInChildren<BoltControl>();

        foreach(BoltControl bc in myBolts)
        {
            bc.startPos = bc.transform.position;
            bc.targetPos = new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(0.1f, 0.3f), Random.Range(-0.1f, 0.1f));
            bc.explosionCount = 1;
            bc.Movement = shotMovement;
            bc.speedMod = shotSpeed;
            bc.go = true;

            // Bolts launch shotYield apart. With five bolts, 0.1 s and destroyDelay 3, the object
            // is destroyed about 3.5 s after firing begins.
            yield return new WaitForSeconds(shotYield);
        }

        yield return new WaitForSeconds(destroyDelay);
        Destroy(gameObject);
    }
}
