/*
 * Keeps an effect on a bone, shifted by followOffset, and removes it in two steps: emission stops,
 * then the object is destroyed after destroyTime.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RootHackEffectController : MonoBehaviour
{
    public ParticleSystem myParticle;
    public float destroyTime = 0.5f;
    public GameObject myFollowBone;
    public Vector3 followOffset = new Vector3(0, 0, -0.01f);

    private bool removing;
    private bool doRemove;
    private bool nullRemoved;

    public virtual void SM_DestroyParticle()
    {
        doRemove = true;
    }

    public virtual void Update()
    {
        if (myFollowBone)
            gameObject.transform.position = myFollowBone.transform.position + followOffset;
        else if (!nullRemoved)
        {
            nullRemoved = true;
            doRemove = true;
        }

        if(doRemove)
        {
            StartCoroutine(RemoveParticle());
            doRemove = false;
        }

        // RemoveParticle sets removing once its wait ends, so Destroy follows on the next Update.
        if (removing)
            Destroy(gameObject);
    }

    IEnumerator RemoveParticle()
    {
        myParticle.enableEmission = false;
        yield return new WaitForSeconds(destroyTime);
        removing = true;
    }
}
