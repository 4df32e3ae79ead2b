/*
 * Activates the prism particle's object delay seconds after start, using Start as a coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MirrorPrismController : MonoBehaviour {

	public float delay = 1;
	public ParticleSystem prismParticle;
	
	public IEnumerator Start()
	{
		yield return new WaitForSeconds( delay );
		prismParticle.gameObject.SetActive( true );
	}
}
