/*
 * Runs a particle effect through growing, priming and dumping. Init resets emission, waits 0.1
 * seconds, sets the growth step to pixelPercent of pixelMax and starts growing. Update raises the
 * emission rate each frame up to pixelMax. Prime then waits, switches to longer-lived, heavier
 * particles and starts dumping, which drains the rate four times as fast. Setting testInit
 * restarts the cycle from zero.
 */
using System;
[Serializable()]
public class TarballController : UnityEngine.MonoBehaviour {
    public UnityEngine.ParticleSystem myParticle;
    public float pixelPercent = 0.01F;
    public int pixelMax = 800;
    public int pixelCurrent;
    public int pixelGrow = 1;
    public bool isGrowing;
    public bool isPrimed;
    public bool isDumping;
    public bool testInit;
    public float testTimer;
    public virtual void Start() {
    }
    public virtual System.Collections.IEnumerator Init() {
        this.myParticle.emissionRate = 0;
        this.myParticle.startLifetime = 0.5F;
        this.myParticle.gravityModifier = 0.1F;
        yield return new UnityEngine.WaitForSeconds(0.1F);
        // With the defaults, 800 times 0.01 gives a step of 8, so growing takes 100 frames and
        // dumping 25.
        this.pixelGrow = ((int)((this.pixelMax * this.pixelPercent)));
        this.Begin();
        this.testTimer = 0;
    }
    public virtual void Update() {
        this.testTimer = (this.testTimer + UnityEngine.Time.deltaTime);
        if ((this.isGrowing == true)) {
            if ((this.pixelCurrent < this.pixelMax)) {
                this.pixelCurrent = (this.pixelCurrent + this.pixelGrow);
            }
            if ((this.pixelCurrent >= this.pixelMax)) {
                // Clamping holds the rate at exactly pixelMax when the step does not divide it
                // evenly.
                this.pixelCurrent = this.pixelMax;
                this.isGrowing = false;
                this.StartCoroutine(this.Prime());
            }
            this.myParticle.emissionRate = this.pixelCurrent;
        }
        if ((this.isDumping == true)) {
            this.pixelCurrent = (this.pixelCurrent - (this.pixelGrow * 4));
            this.myParticle.emissionRate = this.pixelCurrent;
            // Dumping stops on the first frame the count reaches or passes zero.
            if ((this.pixelCurrent <= 0)) {
                this.isDumping = false;
            }
        }
        if ((this.testInit == true)) {
            this.testInit = false;
            this.isGrowing = false;
            this.pixelCurrent = 0;
            this.StartCoroutine(this.Init());
        }
    }
    public virtual void Begin() {
        this.myParticle.enableEmission = true;
        this.isGrowing = true;
    }
    public virtual System.Collections.IEnumerator Prime() {
        yield return new UnityEngine.WaitForSeconds(0.2F);
        this.myParticle.startLifetime = 0.8F;
        this.myParticle.gravityModifier = 0.8F;
        yield return new UnityEngine.WaitForSeconds(0.2F);
        this.isDumping = true;
    }
    public virtual void Main() {
    }
}
