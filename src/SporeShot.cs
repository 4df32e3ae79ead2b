/*
 * Drives a short-lived shot in one of two modes. Launch makes it rise at launchSpeed units per
 * second while it drifts a fixed x step each frame, and destroys it after two seconds. Land drops
 * it from one unit above a point onto that point in half a second, then destroys it. Update checks
 * each flag separately, so both can run at once.
 */
using System;
[Serializable()]
public class SporeShot : UnityEngine.MonoBehaviour {
    private bool isLaunching;
    private float launchSpeed = 10;
    private float launchX;
    private float launchTimer;
    private bool isLanding;
    private float landLerp;
    private UnityEngine.Vector3 landStart = new UnityEngine.Vector3(0, 0, 0);
    private UnityEngine.Vector3 landEnd = new UnityEngine.Vector3(0, 0, 0);
    public virtual void Land(UnityEngine.Vector3 end) {
        this.landEnd = end;
        this.landStart = end;
        this.landStart.y = (this.landStart.y + 1);
        this.isLanding = true;
    }
    /// <summary>
    /// Ids 1 and 3 drift right and ids 2 and 4 drift left; any other id leaves launchX at its
    /// current value, zero by default, so the shot rises straight up.
    /// </summary>
    public virtual void Launch(int id) {
        this.isLaunching = true;
        if ((id == 1)) {
            this.launchX = 0.02F;
        }
        else {
            if ((id == 2)) {
                this.launchX = -0.02F;
            }
            else {
                if ((id == 3)) {
                    this.launchX = 0.02F;
                }
                else {
                    if ((id == 4)) {
                        this.launchX = -0.02F;
                    }
                }
            }
        }
    }
    public virtual void Update() {
        if ((this.isLaunching == true)) {
            this.launchTimer = (this.launchTimer + UnityEngine.Time.deltaTime);
            float newY = (this.transform.position.y + (UnityEngine.Time.deltaTime * this.launchSpeed));
            UnityEngine.Vector3 position = this.transform.position;
            position.y = newY;
            this.transform.position = position;
            // The x step is added per frame rather than per second: at 60 frames per second, 0.02
            // gives 1.2 units per second.
            float newX = (this.transform.position.x + this.launchX);
            position = this.transform.position;
            position.x = newX;
            this.transform.position = position;
            if ((this.launchTimer >= 2)) {
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
        if ((this.isLanding == true)) {
            // landLerp grows by 2 per second, so the drop takes 0.5 seconds.
            this.landLerp = (this.landLerp + (UnityEngine.Time.deltaTime * 2));
            this.transform.position = UnityEngine.Vector3.Lerp(this.landStart, this.landEnd, this.landLerp);
            if ((this.landLerp >= 1)) {
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }
    public virtual void Main() {
    }
}
