/*
 * Each frame pulls the live particles of p, up to the 1000 slots of the buffer made in Start,
 * toward attractObject using Vector3.SmoothDamp, then writes them back. speedMod is the smoothing
 * time in seconds. The target defaults to this GameObject and can be changed with Init.
 */
using System;
using UnityEngine;


[System.Serializable]
public class ChaosParticleAttractor:MonoBehaviour
{
	public ParticleSystem p;
	public ParticleSystem.Particle[] wtf;
	public float speedMod;
	private int length;
	private int i;
	private Vector3 velocity;
	public GameObject attractObject;
	public ChaosParticleAttractor () {
		speedMod=0.8f;
		velocity=Vector3.zero;
	}
	public virtual void Start () {
		wtf=new ParticleSystem.Particle [1000];
		if(attractObject==null)
			attractObject=gameObject;
		
	}
	public virtual void Update () {
		if(attractObject!=null)
		{
			if(p!=null)
			{
				length=p.GetParticles(wtf);
				i=0;
				while(i<length)
				{
					wtf[i].position=Vector3.SmoothDamp(wtf[i].position,attractObject.transform.position,ref velocity,speedMod);
					i++;
				}
				p.SetParticles(wtf,length);
			}
		}
	}
	public virtual void Init (  GameObject obj)  {
		attractObject=obj;
	}
}
