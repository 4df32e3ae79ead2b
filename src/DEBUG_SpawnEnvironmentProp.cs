/*
 * Runs three prop slots, each with a chosen prefab (propToSpawn_N), its live instance (prop_N) and
 * a parent object (slot_N). SetProp_N only records the prefab. SpawnProps destroys all live
 * instances and starts CreateProps, which waits two frames and then creates every chosen prefab
 * under its slot at local origin. SpawnProp replaces one slot's instance at once, and
 * CheckPropInSlot calls it only when that slot is empty. Clear forgets the chosen prefabs and
 * destroys the instances.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DEBUG_SpawnEnvironmentProp : MonoBehaviour
{
	public GameObject prop_0;
	public GameObject propToSpawn_0;
	public GameObject slot_0;
	public GameObject prop_1;
	public GameObject propToSpawn_1;
	public GameObject slot_1;
	public GameObject prop_2;
	public GameObject propToSpawn_2;
	public GameObject slot_2;

	public virtual void SetProp_0(GameObject prop)
	{
		propToSpawn_0 = prop;
	}

	public virtual void SetProp_1(GameObject prop)
	{
		propToSpawn_1 = prop;
	}

	public virtual void SetProp_2(GameObject prop)
	{
		propToSpawn_2 = prop;
	}

	public virtual void SpawnProps()
	{
		if (prop_0) UnityEngine.Object.Destroy(prop_0);
		if (prop_1) UnityEngine.Object.Destroy(prop_1);
		if (prop_2) UnityEngine.Object.Destroy(prop_2);
		// Object.Destroy only takes effect at the end of the frame, so the new instances are
		// created in a coroutine two frames later, after the old ones are gone.
		StartCoroutine(CreateProps());
	}

	public virtual void CheckPropInSlot(int id)
	{
		// A prop destroyed elsewhere compares equal to null in Unity, so it counts as an empty
		// slot. Ids other than 0, 1 and 2 do nothing.
		if (id == 0)
		{
if (prop_0 == null)
{
SpawnProp(0);
}
		}
		else if (id == 1)
		{
if (prop_1 == null)
{
SpawnProp(1);
}
		}
		else if (id == 2)
		{
if (prop_2 == null)
{
SpawnProp(2);
}
		}
	}

	public virtual void SpawnProp(int id)
	{
		GameObject prevProp = null;
		switch (id)
		{
			case 0:
				{
					// With no chosen prefab the slot keeps its current instance; the old one is
					// destroyed only when a replacement will be made.
					if (propToSpawn_0)
					{
						if (prop_0)
						{
							prevProp = prop_0;
							UnityEngine.Object.Destroy(prevProp);
						}
						prop_0 = UnityEngine.Object.Instantiate<GameObject>(propToSpawn_0);
						// slot_0 must be assigned. Setting parent keeps the world position, so
						// localPosition is reset to place the prop on the slot's origin.
						prop_0.transform.parent = slot_0.transform;
						prop_0.transform.localPosition = Vector3.zero;
					}
					break;
				}
			case 1:
				{
					if (propToSpawn_1)
					{
						if (prop_1)
						{
							prevProp = prop_1;
							UnityEngine.Object.Destroy(prevProp);
						}
						prop_1 = UnityEngine.Object.Instantiate<GameObject>(propToSpawn_1);
						prop_1.transform.parent = slot_1.transform;
						prop_1.transform.localPosition = Vector3.zero;
					}
					break;
				}
			case 2:
				{
					if (propToSpawn_2)
					{
						if (prop_2)
						{
							prevProp = prop_2;
							UnityEngine.Object.Destroy(prevProp);
						}
						prop_2 = UnityEngine.Object.Instantiate<GameObject>(propToSpawn_2);
						prop_2.transform.parent = slot_2.transform;
						prop_2.transform.localPosition = Vector3.zero;
					}
					break;
				}
		}
	}
	private IEnumerator CreateProps()
	{
		yield return null;
		yield return null;
		// success becomes true if at least one slot had a prefab; with none chosen only the
		// message is printed.
		var success = false;
		if (propToSpawn_0)
		{
			prop_0 = UnityEngine.Object.Instantiate<GameObject>(propToSpawn_0);
			prop_0.transform.parent = slot_0.transform;
			prop_0.transform.localPosition = Vector3.zero;
			success = true;
		}
		if (propToSpawn_1)
		{
			prop_1 = UnityEngine.Object.Instantiate<GameObject>(propToSpawn_1);
			prop_1.transform.parent = slot_1.transform;
			prop_1.transform.localPosition = Vector3.zero;
			success = true;
		}
		if (propToSpawn_2)
		{
			prop_2 = UnityEngine.Object.Instantiate<GameObject>(propToSpawn_2);
			prop_2.transform.parent = slot_2.transform;
			prop_2.transform.localPosition = Vector3.zero;
			success = true;
		}
		if (!success)
		{
			print("Failed to spawn prop");
		}
	}

	public virtual void Clear()
	{
		// With the prefabs cleared, later SpawnProp or CheckPropInSlot calls create nothing until
		// SetProp_N is called again.
		propToSpawn_0 = null;
		propToSpawn_1 = null;
		propToSpawn_2 = null;
		if (prop_0) UnityEngine.Object.Destroy(prop_0);
		if (prop_1) UnityEngine.Object.Destroy(prop_1);
		if (prop_2) UnityEngine.Object.Destroy(prop_2);
	}

	public virtual void Main()
	{
	}
}
