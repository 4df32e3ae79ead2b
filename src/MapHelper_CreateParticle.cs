/*
 * Spawns createThisParticle at this position with no parent, then destroys itself one frame later.
 * The map marker is destroyed at start either way. If createOnStart is false, nothing spawns and
 * this object stays.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MapHelper_CreateParticle : MonoBehaviour {

	public GameObject createThisParticle;
	public bool createOnStart = true;
	public GameObject mapMarker;

	public void Start()
	{
		if( createOnStart == true )
		{
			StartCoroutine( this.SM_CreateParticle() );
		}
		if( mapMarker ) Destroy( mapMarker );
	}

	public IEnumerator SM_CreateParticle()
	{
		if( createThisParticle )
		{
            GameObject particle = GameObject.Instantiate(createThisParticle, this.transform.position, Quaternion.identity );
            particle.transform.parent = null;
		}
		yield return null;
		Destroy( this.gameObject );
	}
}
