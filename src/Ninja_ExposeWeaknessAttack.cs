/*
 * Brings two laser objects to this object's centre, then shrinks this object and destroys it. Init
 * finds a transform named "Eye" in the parent's hierarchy, or "Hit_FX" if there is none, and moves
 * this object just in front of it without keeping a parent. Reset offsets the lasers and starts
 * deploying. Update eases them toward local zero, snaps them there at deployTime and calls Die,
 * which starts the shrink.
 */
using UnityEngine;

[System.Serializable]
public class Ninja_ExposeWeaknessAttack : MonoBehaviour {

	public GameObject myHorLaser;
	public GameObject myVertLaser;
	public bool isDeploying;
	public float deployTime =	1;
	public float timer = 0;
	public float attackSpeedMod = 0.1f;
	public Transform myTransform;
	public bool die = false;

	public void Start () {

	}

	public Transform Init () {
        var list = this.transform.parent.transform.gameObject.GetComponentsInChildren (typeof (Transform));
        foreach (Transform t in list) {
			if( t.name == "Eye" )
			{
				myTransform = t;
				break;
			}
		}
		if (myTransform == null) {
			foreach( Transform t in list ) {
				if(t.name == "Hit_FX") {
					myTransform = t;
					break;
				}
			}
		}
		// The net result is this object sitting 0.05 toward negative z from the target, with no
		// parent.
		this.transform.parent = myTransform;
		this.transform.position = myTransform.position + new Vector3( 0, 0, -0.05f );
		this.transform.parent = null;
		return myTransform;
	}

	public void Update () 
	{
		timer += Time.deltaTime;
		if (isDeploying == true) {
			
			// Each frame the lasers close attackSpeedMod of their remaining offset: a y of -2
			// becomes -1.8, then -1.62.
			myHorLaser.transform.localPosition = myHorLaser.transform.localPosition + ((Vector3.zero - myHorLaser.transform.localPosition) * attackSpeedMod); 
			myVertLaser.transform.localPosition = myVertLaser.transform.localPosition + ((Vector3.zero - myVertLaser.transform.localPosition) * attackSpeedMod);
			if( timer >= deployTime )
			{
				myHorLaser.transform.localPosition = new Vector3(0, 0, 0);
				myVertLaser.transform.localPosition = new Vector3( 0, 0 , 0);
				isDeploying = false;
				Die ();
			}
		}
		if( die == true )
		{
			// X and y shrink by 0.1 per frame, so a unit scale is gone in about ten frames.
			this.transform.localScale = new Vector3( this.transform.localScale.x - 0.1f, this.transform.localScale.y - 0.1f, this.transform.localScale.z);
			if( this.transform.localScale.x <= 0 )
				Destroy( this.gameObject );
		}
	}

	public void Reset () {
		timer = 0;
		// Reset offsets the lasers in world space, while deploying eases their local positions.
		myHorLaser.transform.position = new Vector3( myHorLaser.transform.position.x, -2, myHorLaser.transform.position.z);
		myVertLaser.transform.position = new Vector3(2, myVertLaser.transform.position.y, myVertLaser.transform.position.z);
		isDeploying = true;
	}

	public void Die()
	{
		timer = 0;
		die = true;
	}
}
