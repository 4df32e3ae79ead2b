/*
 * Switches two particle systems on and off together: Awake disables emission, StartSpew enables it
 * at 50 particles per second each, and StopSpew sets the rate to zero but leaves emission enabled.
 */
using System;
[Serializable()]
public class SpewController : UnityEngine.MonoBehaviour {
    public UnityEngine.ParticleSystem droplets;
    public UnityEngine.ParticleSystem chunks;
    public SpewController() {
    }
    public virtual void Awake() {
        this.droplets.enableEmission = false;
        this.chunks.enableEmission = false;
    }
    public virtual void StartSpew() {
        this.droplets.enableEmission = true;
        this.chunks.enableEmission = true;
        this.droplets.emissionRate = 50;
        this.chunks.emissionRate = 50;
    }
    public virtual void StopSpew() {
        this.droplets.emissionRate = 0;
        this.chunks.emissionRate = 0;
    }
    public virtual void Main() {
    }
}
