/*
 * Shrinks its scale by shrinkSpeed each frame and snaps back to the start scale whenever x reaches
 * zero, so it pulses until it destroys itself after dieTime seconds.
 */
using UnityEngine;

[System.Serializable]
public class Ninia_ExposeWeaknessHitScript : MonoBehaviour {
	
	public Vector3 startScale = new Vector3(0,0,0);
	public float dieTime = 1;
	float timer;
	public float shrinkSpeed = 0.01f;
	
	public void Start () {
		startScale = this.transform.localScale;
	}

	public void Update () {
		this.transform.localScale = this.transform.localScale - new Vector3 (shrinkSpeed, shrinkSpeed, shrinkSpeed);
		if (this.transform.localScale.x <= 0) {
			this.transform.localScale = startScale;
		}
		timer += Time.deltaTime;
		if (timer > dieTime)
			Destroy (this.gameObject);

	}

}
