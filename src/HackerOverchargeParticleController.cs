/*
 * Destroys its own object when SM_OverchargeEnded is called.
 */
using UnityEngine;

[System.Serializable]
public class HackerOverchargeParticleController : MonoBehaviour {

	public void SM_OverchargeEnded()
	{
		Destroy (this.gameObject);
	}
}
