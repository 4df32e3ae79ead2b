/*
 * At start, finds the first transform named "Eye" or "Head" in the parent's hierarchy, reparents
 * this effect to it and centres it there. If neither is found, the effect stays where it is.
 */
using UnityEngine;

[System.Serializable]
public class MindmeltEffectController : MonoBehaviour {

	public GameObject myBone;
	public ParticleSystem myParticle;

	public void Start()
	{
		FindMyBone ();
	}

	public void FindMyBone()
	{
		Object[] list = this.transform.parent.gameObject.GetComponentsInChildren (typeof (Transform));
		foreach (Transform t in list) {
			if( t.name == "Eye" || t.name == "Head" )
			{
				myBone = t.gameObject;
				this.transform.parent = myBone.transform;
				this.transform.localPosition = Vector3.zero;
				break;
			}
		}
	}
}
