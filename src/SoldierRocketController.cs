/*
 * Flies a projectile along a curved arc from startLoc to targetLoc, then spawns an impact particle
 * at the target and destroys itself. Init has to run before Start, because Start copies targetLoc
 * into bounceEnd once and Update reads only the copies.
 */
using System;
[Serializable()]
public class SoldierRocketController : UnityEngine.MonoBehaviour {
    public float speedMod = 2;
    public bool isMiss = false;
    public UnityEngine.GameObject myImpactParticle;
    public UnityEngine.Vector3 startLoc = new UnityEngine.Vector3(0, 0, 0);
    public UnityEngine.Vector3 targetLoc = new UnityEngine.Vector3(0, 0, 0);
    public float speed = 1;
    private float progress;
    public float arc = 0.1F;
    private UnityEngine.Vector3 bounceStart = new UnityEngine.Vector3(0, 0, 0);
    private UnityEngine.Vector3 bounceEnd = new UnityEngine.Vector3(0, 0, 0);
    public bool go = true;
    public float completeDelay = 1;
    public bool destroyOnComplete;
    public bool debugLoop = true;
    public bool disableOnComplete;
    public bool lookAtPosition;
    public bool sendActivateMessage = true;
    public bool printCompleteTime = true;
    private float debugTimer;
    public virtual void Start() {
        this.transform.position = this.startLoc;
        this.bounceStart = this.startLoc;
        this.bounceEnd = this.targetLoc;
    }
    public virtual void Init(UnityEngine.Vector3 target, bool miss) {
        this.targetLoc = target;
        this.isMiss = miss;
        if (this.isMiss) {
            // A miss lands 0.5 units to the right or to the left of the target with even odds,
            // since the integer Range(0, 100) returns 0 to 99.
            if ((UnityEngine.Random.Range(0, 100) < 50)) {
                this.targetLoc.x = (this.targetLoc.x + 0.5F);
            }
            else {
                this.targetLoc.x = (this.targetLoc.x - 0.5F);
            }
        }
    }
    public virtual void Update() {
        if (this.go) {
            this.debugTimer = (this.debugTimer + UnityEngine.Time.deltaTime);
            // The center sits arc units below the midpoint, and Slerp between the two offsets from
            // it sweeps a curve that bulges away from the center; adding the center back gives the
            // world position.
            UnityEngine.Vector3 arcCenter = ((this.bounceStart + this.bounceEnd) * 0.5F);
            arcCenter = (arcCenter - new UnityEngine.Vector3(0, this.arc, 0));
            UnityEngine.Vector3 fromCenter = (this.bounceStart - arcCenter);
            UnityEngine.Vector3 toCenter = (this.bounceEnd - arcCenter);
            // progress runs from 0 to 1 at speed per second, so speed 1 gives a one-second flight.
            this.progress = (this.progress + (UnityEngine.Time.deltaTime * this.speed));
            UnityEngine.Vector3 point = UnityEngine.Vector3.Slerp(fromCenter, toCenter, this.progress);
            point = (point + arcCenter);
            if (this.lookAtPosition) {
                this.gameObject.transform.LookAt(point);
            }
            this.transform.position = point;
            // The impact is spawned at targetLoc rather than at the current point, and
            // DoExplosionParticle then destroys the rocket.
            if ((this.progress >= 1)) {
                this.progress = 0;
                this.DoExplosionParticle();
                this.go = false;
            }
        }
    }
    public virtual void DoExplosionParticle() {
        UnityEngine.Object.Instantiate(this.myImpactParticle, this.targetLoc, UnityEngine.Quaternion.identity);
        UnityEngine.Object.Destroy(this.gameObject);
    }
    public virtual void Main() {
    }
}
