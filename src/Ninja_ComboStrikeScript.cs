/*
 * Once go is set, sweeps the object across 3.5 units either side of where it was placed, then
 * destroys it. Start picks the direction from direc and mirrors the x scale when direc is false.
 * Update lerps along the path, moving fast with particles on while progress is between startRange
 * and endRange, and slowly otherwise.
 */
using UnityEngine;

[System.Serializable]
public class Ninja_ComboStrikeScript : MonoBehaviour {

	public bool go;
	Vector3 startLoc = new Vector3 ( 0,0,0);
	Vector3 targetLoc = new Vector3 (0,0,0);
	public bool direc = true;
	public float moveSpeedMod = 1;
	public float slowSpeedMod = 0.1f;
	public float startRange = 0.4f;
	public float endRange = 0.6f;
	float offset = 3.5f;
	float progress;
	public float debugTimer;

	public ParticleSystem myParticle;
	
	public void Start () {
		if (direc == true) {
			targetLoc = this.transform.position + new Vector3 (-offset, 0, 0);
			startLoc = this.transform.position + new Vector3 (offset, 0, 0);
			this.transform.position = startLoc;
		}  
		else {
			this.transform.localScale = new Vector3 (-this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
			targetLoc = this.transform.position + new Vector3 (offset, 0, 0);
			startLoc = this.transform.position + new Vector3 (-offset, 0, 0);
			this.transform.position = startLoc;
		}
	}

	public void Update () {
		if (go == true) {
			debugTimer += Time.deltaTime;
			// Position uses last frame's progress before progress advances.
			this.transform.position = Vector3.Lerp (startLoc, targetLoc, progress);
			// With the defaults, 0 to 0.4 takes 4 s at slowSpeedMod 0.1, 0.4 to 0.6 takes 0.2 s,
			// and 0.6 to 1 takes another 4 s.
			if (progress >= startRange && progress <= endRange) {
				progress += Time.deltaTime * moveSpeedMod;
				if( myParticle ) myParticle.enableEmission = true;
			} 
            else {
				progress += Time.deltaTime * slowSpeedMod;
				if( myParticle ) myParticle.enableEmission = false;
			}
			if( progress >= 1.0F) Destroy (this.gameObject);
		}
	}
		
}
