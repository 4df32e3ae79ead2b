/*
 * Fades out a particle effect: TriggerDeath detaches it from its parent, then Update lowers the
 * emission rate by 5 each frame and destroys the object once the rate reaches zero.
 */
using System;
[Serializable()]
public class TarPitEffectController : UnityEngine.MonoBehaviour {
    public bool doDie;
    public UnityEngine.ParticleSystem myParticle;
    public virtual void Start() {
    }
    public virtual void Update() {
        if ((this.doDie == true)) {
            this.myParticle.emissionRate = (this.myParticle.emissionRate - 5);
            if ((this.myParticle.emissionRate <= 0)) {
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }
    public virtual void TriggerDeath() {
        this.transform.parent = null;
        this.doDie = true;
    }
    public virtual void Main() {
    }
}
