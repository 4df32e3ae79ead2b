/*
 * Runs a timed particle sequence on one timer: after rampTime it activates the attractor, after
 * attractTime it stops emission and sets off the explosion at the attractor, and after destroyTime
 * it destroys itself. The attract and explosion stages are reached only if isRampingUp starts
 * true.
 */
using UnityEngine;

[System.Serializable]
public class Hacker_ChaosScript : MonoBehaviour {
	
	public ParticleSystem myParticleSystem;
	public bool isRampingUp;
	public float rampTime = 3;

	bool isAttracting;
	public GameObject myAttractor;
	public float attractTime = 6;
	float timer;
	public float destroyTime = 9;

	public GameObject myExplosion;
	
	public void Start () {
	
	}

	public void Update () {

		timer += Time.deltaTime;
		if (isRampingUp == true) {
			if (timer > rampTime) {
				isRampingUp = false;
				isAttracting = true;
				myAttractor.SetActive (true);
			}
		}
		if (isAttracting == true) {
			if (timer > attractTime) {
				myParticleSystem.emissionRate = 0;
				isAttracting = false;
				ParticleExplosion();
			}
		}
		if( timer > destroyTime)
			Destroy (this.gameObject);

	}

	public void ParticleExplosion()
	{
		myExplosion.transform.position = myAttractor.transform.position;
		myExplosion.SetActive (true);
		// Unparenting keeps the explosion alive after this object is destroyed.
		myExplosion.transform.parent = null;
	}
}
