/*
 * Attaches to myTransform and grows from zero to its authored scale. When Die is called, it swells
 * to 1.25 times that scale and destroys itself. Start records both scales, places the object 0.05
 * in front of the target, and lifts it by 0.05 if it sits below y 0.05.
 */
using UnityEngine;

[System.Serializable]
public class Ninja_ExposeWeaknessScript : MonoBehaviour {

	public Transform myTransform;
	public Vector3 targetScale  = new Vector3(0,0,0);
	public Vector3 deathScale  = new Vector3(0,0,0);
	public bool  isAlive = true;
	public bool isDying;
	public bool isDead;

	public void Start () {
		this.transform.parent = myTransform;
		targetScale = this.transform.localScale;
		deathScale = this.transform.localScale * 1.25f;
		this.transform.position = myTransform.position + new Vector3( 0, 0 , -0.05f);
		this.transform.localScale = Vector3.zero;
		if (this.transform.position.y < 0.05f)
			this.transform.position = new Vector3( this.transform.position.x, this.transform.position.y + 0.05f, this.transform.position.z);
	}
	
	public void Update () {
		if (isAlive == true) {
			if(this.transform.localScale.y < targetScale.y)
				this.transform.localScale = this.transform.localScale + ((targetScale - this.transform.localScale)*0.1f);
		}
		if (isDying == true) {
			if(this.transform.localScale.y < deathScale.y)
				this.transform.localScale = this.transform.localScale + ((deathScale - this.transform.localScale)* 0.2f);
			// The 0.01 tolerance ends the swell, which would otherwise approach deathScale
			// forever.
			if(this.transform.localScale.y >= deathScale.y - 0.01f) {
				isDying = false;
				isDead = true;
			}
		} 
		if( isDead == true ) {
			Destroy (this.gameObject);
			isDead = false;
		}
	}

	public void Die () {
		isAlive = false;
		isDying = true;
	}

}
