/*
 * Slides an object across a fixed span once go is set, then destroys it. Start moves it offset
 * units to one side of its placed position and puts the target offset units to the other side.
 * When direc is true it travels right to left; otherwise it is mirrored in x and goes the other
 * way. With the defaults it crosses 7 units in 10 seconds.
 */
using System;
using UnityEngine;


[System.Serializable]
public class Bolty_RocketElbow_Controller:MonoBehaviour
{
	public bool go;
	private Vector3 targetLoc;
	private Vector3 startLoc;
	public bool direc;
	public float moveSpeedMod;
	private float timer;
	private bool debugTimerDone;
	private float progress;
	public float offset;
	public GameObject myParticle;
	public Bolty_RocketElbow_Controller () {
		targetLoc=new Vector3 (0,0,0);
		startLoc=new Vector3 (0,0,0);
		direc=true;
		moveSpeedMod=0.1f;
		offset=3.5f;
	}
	public virtual void Start () {
		if(direc)
		{
			targetLoc=((transform.position)+(new Vector3(-(offset),0,0)));
			startLoc=((transform.position)+(new Vector3(offset,0,0)));
			transform.position=startLoc;
		}
		else
		{
			Vector3 _localScale=transform.localScale;
			_localScale.x=-_localScale.x;
			transform.localScale=_localScale;
			targetLoc=((transform.position)+(new Vector3(offset,0,0)));
			startLoc=((transform.position)+(new Vector3(-(offset),0,0)));
			transform.position=startLoc;
		}
	}
	public virtual void Update () {
		if(go==true)
		{
			timer=((timer)+(Time.deltaTime));
			if(!(myParticle.activeSelf))
				myParticle.SetActive(true);
			// Position is set before progress advances, so each frame shows the previous frame's
			// progress and the object is destroyed just short of targetLoc.
			transform.position=Vector3.Lerp(startLoc,targetLoc,progress);
			progress=((progress)+(((Time.deltaTime)*(moveSpeedMod))));
			if(!(progress<0.5f))
			{
				if(!(debugTimerDone))
					debugTimerDone=true;
			}
			if(!(progress<1))
			{
				go=false;
				Destroy(gameObject);
			}
		}
	}
}
