/*
 * Flies a projectile from startPos to targetPos in FixedUpdate while go is set, then explodes it
 * and destroys it after a delay. progress grows by deltaTime*speedMod each step, so a flight takes
 * 1/speedMod seconds. Start snaps the object to startPos, so both points must be set before Start
 * runs. Explode spawns the effects and starts the death phase, in which the light fades until Die
 * removes the object.
 */
using System;
using UnityEngine;


[System.Serializable]
public class BoltControl:MonoBehaviour
{
	public Vector3 startPos;
	public Vector3 targetPos;
	private float progress;
	public bool go;
	public MovementType Movement;

	public bool setPositionOnStart;
	public float arc;
	private Vector3 bounceStart;
	private Vector3 bounceEnd;
	public bool lookAtPosition;
	public float speedMod;
	public GameObject myExplosion;
	public int explosionCount;
	public float dieTime;
	private bool die;
	public Light myLight;
	public TrailRenderer myTrail;
	private float timer;
	[System.Serializable]
	public enum MovementType
	{
		Slerp,
		Lerp,
		SlerpControl
	}
	public BoltControl () {
		startPos=new Vector3 (0,0,0);
		targetPos=new Vector3 (0,0,0);
		Movement=MovementType.Slerp;
		setPositionOnStart=true;
		arc=0.1f;
		bounceStart=new Vector3 (0,0,0);
		bounceEnd=new Vector3 (0,0,0);
		speedMod=1;
		explosionCount=1;
		dieTime=1;
	}
	public virtual void Awake () {
		progress=0;
	}
	public virtual void Start () {
		transform.position=startPos;
		bounceStart=startPos;
		bounceEnd=targetPos;
	}
	public virtual void FixedUpdate () {
		Vector3 loc=default(Vector3);
		Vector3 toCenter;
		Vector3 arcCenter;
		Vector3 fromCenter;
		timer=((timer)+(Time.deltaTime));
		if(go==true)
		{
			progress=((progress)+(((Time.deltaTime)*(speedMod))));
			if(Movement==MovementType.Slerp)
			{
				// Slerp treats the two positions as vectors from the world origin, so the path
				// curves around the origin instead of running straight.
				this.transform.position=Vector3.Slerp(startPos,targetPos,progress);
			}
			else
			{
				if(Movement==MovementType.Lerp)
				{
					this.transform.position=Vector3.Lerp(startPos,targetPos,progress);
				}
				else
				{
					if(Movement==MovementType.SlerpControl)
					{
						bounceStart=startPos;
						bounceEnd=targetPos;
						// The arc turns around a point arc units below the midpoint, and a small
						// arc gives a tall curve. For start (0,0,0), target (4,0,0) and arc 0.1,
						// the centre is (2,-0.1,0), and halfway the bolt is near (2,1.9,0).
						arcCenter=((bounceStart+bounceEnd)*(0.5f));
						arcCenter=((arcCenter)-(new Vector3 (0,arc,0)));
						fromCenter=((bounceStart)-(arcCenter));
						toCenter=((bounceEnd)-(arcCenter));
						loc=Vector3.Slerp(fromCenter,toCenter,progress);
						loc=((loc)+(arcCenter));
						this.transform.position=loc;
					}
				}
			}
			// Lerp and Slerp clamp progress above 1, so the last step lands exactly on the target;
			// the return skips LookAt for that step.
			if(!(progress<1))
			{
				go=false;
				Explode();
				return;
			}
			if(lookAtPosition)
				gameObject.transform.LookAt(targetPos);
			
		}
		if(die==true)
		{
			if(myLight!=null)
			{
				if(!(myLight.intensity<=0))
					myLight.intensity=((myLight.intensity)-(((Time.deltaTime)*(2.0f))));
			}
			if(!(timer<=dieTime))
				Die();
			
		}
	}
	public virtual void Explode () {
		// timer counts from spawn, so this turns dieTime into an absolute time: exploding at timer
		// 0.8 with dieTime 1 destroys the bolt once timer passes 1.8.
		dieTime=((dieTime)+(timer));
		go=false;
		die=true;
		gameObject.SendMessage("SM_Activate",SendMessageOptions.DontRequireReceiver);
		if(myExplosion!=null)
		{
			for(int i=1;i<=explosionCount;i++)
			{
				Instantiate(myExplosion,transform.position,Quaternion.identity);
			}
		}
	}
	public virtual void Die () {
		Destroy(this.gameObject);
	}
	public virtual void Reset () {
		progress=0;
		transform.position=startPos;
		if(myExplosion!=null)
			Instantiate(myExplosion,transform.position,Quaternion.identity);
	}
}
