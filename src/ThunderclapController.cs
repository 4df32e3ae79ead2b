/*
 * Grows an object's scale from its starting size to targetScale and then destroys it. Start waits
 * idleTime, scales at speed_slow for slowTime, then switches to speed_fast. Update lerps the scale
 * by the accumulated progress and, at 1, hands off to DoDestroy, which waits destroyTime if it is
 * positive.
 */
using System;
[Serializable()]
public class ThunderclapController : UnityEngine.MonoBehaviour {
    public float idleTime = 1;
    public bool doScale;
    public UnityEngine.Vector3 targetScale = new UnityEngine.Vector3(0, 0, 0);
    private UnityEngine.Vector3 startScale = new UnityEngine.Vector3(0, 0, 0);
    private float progress;
    public float speed_slow = 0.1F;
    public float speed_fast = 1;
    public float slowTime = 0.5F;
    public float scaleSpeed;
    public float destroyTime = 1;
    public virtual System.Collections.IEnumerator Start() {
        this.startScale = this.transform.localScale;
        this.scaleSpeed = this.speed_slow;
        yield return new UnityEngine.WaitForSeconds(this.idleTime);
        this.doScale = true;
        yield return new UnityEngine.WaitForSeconds(this.slowTime);
        this.scaleSpeed = this.speed_fast;
    }
    public virtual void Update() {
        // The progress < 1 guard keeps DoDestroy from starting twice.
        if ((this.doScale && (this.progress < 1))) {
            // With the defaults, 0.5 seconds at 0.1 per second reaches progress 0.05, and the
            // remaining 0.95 at 1 per second takes another 0.95 seconds.
            this.progress = (this.progress + (UnityEngine.Time.deltaTime * this.scaleSpeed));
            this.transform.localScale = UnityEngine.Vector3.Lerp(this.startScale, this.targetScale, this.progress);
            if ((this.progress >= 1)) {
                this.progress = 1;
                this.doScale = false;
                this.StartCoroutine(this.DoDestroy());
            }
        }
    }
    private System.Collections.IEnumerator DoDestroy() {
        if ((this.destroyTime > 0)) {
            yield return new UnityEngine.WaitForSeconds(this.destroyTime);
        }
        UnityEngine.Object.Destroy(this.gameObject);
    }
    public virtual void Main() {
    }
}
