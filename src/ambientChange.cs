/*
 * When ambientUpdate is called, blends the scene's ambient light to roomColor, and swaps in
 * roomSkybox if one is set. changeColors moves t from 0 past 1 over about duration seconds. It
 * shapes the blend with curve and writes t to the window material's _Cutoff, then sets the exact
 * final colour. With useMapColor, roomColor becomes the scene's ambient colour at Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class ambientChange:MonoBehaviour
{
	public Color roomColor;
	public bool useMapColor;
	public GameObject window;
	public Material roomSkybox;
	public float duration;
	public AnimationCurve curve;
	private bool colorSwap;
	private Color currentColor;
	public ambientChange () {
		roomColor=new Color (0.209f,0.188f,0.36f);
		curve=new AnimationCurve(new Keyframe (0,0),new Keyframe(1,1));
		colorSwap=true;
	}
	public virtual void Start () {
		if(useMapColor==true)
			roomColor=RenderSettings.ambientLight;
		
	}
	public virtual IEnumerator changeColors () {
		float t=0;
		while(t<=1.0f)
		{
			RenderSettings.ambientLight=Color.Lerp(currentColor,roomColor,curve.Evaluate(t));
			// A duration of 0 makes this step infinite, so the loop ends after the first frame.
			t=((t)+((Time.deltaTime/duration)));
			if(window!=null)
				window.GetComponent<Renderer>().material.SetFloat("_Cutoff",t);
			yield return null;
			t=((t)+(0.001f));
		}
		RenderSettings.ambientLight=Color.Lerp(currentColor,roomColor,curve.Evaluate(1.0f));
	}
	public virtual void ambientUpdate () {
		currentColor=RenderSettings.ambientLight;
		if (colorSwap == true && roomColor != currentColor)
		{
			StartCoroutine(changeColors());
		}
		if(RenderSettings.skybox!=roomSkybox&&roomSkybox!=null)
			RenderSettings.skybox=roomSkybox;
	}
}
