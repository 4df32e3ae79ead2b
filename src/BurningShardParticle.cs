/*
 * A shard that TriggerExplosiveForce launches, that lives for a random time and then shrinks away.
 * Once the lifetime runs out, or the shard's z drops below 0.5 while time remains, Update shrinks
 * it evenly from its starting x scale by 0.01 per second. It is destroyed at zero, so a scale of 1
 * takes 100 seconds.
 */
using System;
using UnityEngine;


[System.Serializable]
public class BurningShardParticle:MonoBehaviour
{
	public float explosionPower;
	public float yForce;
	public float radius;
	public float xZoffset;
	public float lifeMax;
	public float lifeMin;
	private float lifeTimer;
	private bool doDeath;
	private float deathScalar;
	public BurningShardParticle () {
		explosionPower=1.0f;
		yForce=1.0f;
		radius=1.0f;
		xZoffset=0.1f;
		lifeMax=120f;
		lifeMin=60f;
		lifeTimer=60;
	}
	public virtual void Start () {
		deathScalar=gameObject.transform.localScale.x;
	}
	public virtual void Update () {
		if(!(lifeTimer<=0))
		{
			lifeTimer=((lifeTimer)-(Time.deltaTime));
			if(!(lifeTimer>=0))
				doDeath=true;
			
			if(!(transform.position.z>=0.5f))
				doDeath=true;
			
		}
		if(doDeath==true)
		{
			gameObject.transform.localScale= new Vector3 (deathScalar,deathScalar,deathScalar);
			deathScalar=((deathScalar)-(((Time.deltaTime)*(0.01f))));
			if(!(deathScalar>0))
				Destroy(gameObject);
			
		}
	}
	public virtual void TriggerExplosiveForce () {
		// The force origin is shifted at random by up to ±xZoffset in x and 0..xZoffset in z
		// around the shard; a Rigidbody is required.
		Vector3 Center=new Vector3 (UnityEngine.Random.Range(-xZoffset,xZoffset),0,UnityEngine.Random.Range(0,xZoffset));
		gameObject.GetComponent<Rigidbody>().AddExplosionForce(explosionPower,((gameObject.transform.position)+(Center)),radius,yForce);
		lifeTimer=UnityEngine.Random.Range(lifeMin,lifeMax);
	}
}
