/*
 * Disables every Animator under this object, including inactive ones, and destroys each one a
 * hundredth of a second later.
 */
using UnityEngine;

[System.Serializable]
public class ManualAnimationCleanup : MonoBehaviour {

	public void DoManualAnimationCleanup()
	{
		Animator[] anims = this.gameObject.GetComponentsInChildren<Animator>( true );
		foreach( Animator anim in anims )
		{
			if( anim )
			{
				anim.enabled = false;
                Destroy( anim, 0.01f );
			}
		}

	}
}
