/*
 * Fades the colour of each listed object's material to a target colour. Start collects each
 * Renderer.material, which gives a copy per object. ShiftColorTo starts a blend from the first
 * material's colour, which Update moves forward over 1/shiftSpeedMod seconds before setting every
 * material to the target. OnDestroy destroys those copies, because Unity does not free them along
 * with the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class ColorShift:MonoBehaviour
{
	public List<GameObject> gameobjects;
	private List<Material> mats;
	private bool shifting;
	private Color startColor;
	private Color targetColor;
	private float lerp;
	public float shiftSpeedMod;
	public ColorShift () {
		gameobjects=new List<GameObject>();
		mats=new List<Material>();
		shiftSpeedMod=1;
	}
	public virtual void Start () {
		foreach(GameObject gameobject in gameobjects)
		{
			if(gameobject)
			{
				mats.Add(gameobject.GetComponent<Renderer>().material);
			}
		}
	}
	public virtual void Update () {
		if(shifting)
		{
			lerp=((lerp)+(((Time.deltaTime)*(shiftSpeedMod))));
			foreach(Material mat in mats)
			{
				if(mat)
				{
					mat.color=Color.Lerp(startColor,targetColor,lerp);
				}
			}
			if(!(lerp<1))
			{
				lerp=0;
				shifting=false;
				foreach(Material mat in mats)
				{
					if(mat)
						mat.color=targetColor;
					
				}
			}
		}
	}
	public virtual void ShiftColorTo (  Color c)  {
		targetColor=c;
		// Throws ArgumentOutOfRangeException if Start found no objects, because mats is then
		// empty.
		startColor=mats[0].color;
		shifting=true;
	}
	public virtual void OnDestroy () {
		foreach(Material mat in mats)
		{
			if(mat)
			{
				Destroy(mat);
			}
		}
	}
}
