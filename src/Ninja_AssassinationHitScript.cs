/*
 * Animates a slash in two phases and then destroys itself. After 0.05 s the slash's height grows
 * from zero to 1. Half a second after that, its width grows from 0.1 to 1.1, and the object is
 * destroyed 0.05 s after the width phase ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ninja_AssassinationHitScript : MonoBehaviour {

	public GameObject mySlash;
	public bool phaseOne;
	public bool phaseTwo;
	
	public void Start () {
		StartCoroutine (DoPhaseOne ());
		mySlash.transform.localScale = new Vector3 (0.1f, 0, mySlash.transform.localScale.z);
	}

	public IEnumerator DoPhaseOne()
	{
		yield return new WaitForSeconds (0.05f);
		phaseOne = true;
	} 

	public IEnumerator DoPhaseTwo()
	{
		yield return new WaitForSeconds (0.5f);
		phaseTwo = true;
	}

	public void Update () 
	{
		if( phaseOne == true )
		{
			// Each frame closes 20% of the gap to 1 and then adds deltaTime, so the height reaches
			// 1 in finite time: from 0 it becomes 0.2, then 0.216 at 0.016 s per frame.
			mySlash.transform.localScale = new Vector3(mySlash.transform.localScale.x,	mySlash.transform.localScale.y + ((1 - mySlash.transform.localScale.y) * 0.2f), mySlash.transform.localScale.z);
			mySlash.transform.localScale = new Vector3(mySlash.transform.localScale.x, mySlash.transform.localScale.y + (Time.deltaTime), mySlash.transform.localScale.z);
			if( mySlash.transform.localScale.y >= 1 )
			{
				mySlash.transform.localScale = new Vector3(mySlash.transform.localScale.x, 1, mySlash.transform.localScale.z);
				phaseOne = false;
				StartCoroutine( DoPhaseTwo() );
			}
		}
		if( phaseTwo == true )
		{
			// Width eases the same way toward 1.1: from 0.1 the first frame gives 0.3 plus
			// deltaTime.
			mySlash.transform.localScale = new Vector3(mySlash.transform.localScale.x + ((1.1f - mySlash.transform.localScale.x) * 0.2f), mySlash.transform.localScale.y, mySlash.transform.localScale.z);
			mySlash.transform.localScale = new Vector3(mySlash.transform.localScale.x + (Time.deltaTime), mySlash.transform.localScale.y, mySlash.transform.localScale.z);
			if( mySlash.transform.localScale.x >= 1.1f )
			{
				mySlash.transform.localScale = new Vector3(1.1f, mySlash.transform.localScale.y, mySlash.transform.localScale.z);
				phaseTwo = false;
				StartCoroutine( this.Complete() );
			}
		}
	}



	public IEnumerator Complete()
	{
		yield return new WaitForSeconds( 0.05f );
		Destroy (this.gameObject);
	}		
}
