/*
 * SM_Arrived is a coroutine that removes the grenade mesh, waits one frame, then unparents and
 * shows the explosion effect before destroying this object, so the explosion outlives it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EFX_Soldier_Gremade_Frag : MonoBehaviour
{
	public GameObject grenadeMesh;
	public GameObject explosionEffect;
	public new Light light;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator SM_Arrived()
	{
		UnityEngine.Object.Destroy(grenadeMesh);
		yield return null;
		print("GRENAAAAAADE!");
		explosionEffect.transform.parent = null;
		explosionEffect.SetActive(true);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
