/*
 * Moves a bolt from startPos to targetPos in FixedUpdate, by Slerp or Lerp as Movement chooses,
 * then runs a timed death. A hit reaches progress 1, where Explode spawns the explosions and
 * starts the death. A miss, with isHit false, stops past the halfway point without exploding.
 * During death the light dims and the mesh's _CoreColor alpha may fade before Die destroys the
 * object.
 */
using System;
[Serializable()]
public class VPsyker_Bolt : UnityEngine.MonoBehaviour {
    public UnityEngine.Vector3 startPos = new UnityEngine.Vector3(0, 0, 0);
    public UnityEngine.Vector3 targetPos = new UnityEngine.Vector3(0, 0, 0);
    private float progress;
    public bool go;
    public BoltControl.MovementType Movement = BoltControl.MovementType.Slerp;
    public float speedMod = 1;
    public UnityEngine.GameObject myExplosion;
    public int explosionCount = 1;
    public float dieTime = 1;
    private bool die;
    public UnityEngine.Light myLight;
    public UnityEngine.TrailRenderer myTrail;
    public UnityEngine.Color[] myTrailColors;
    public bool isHit = true;
    public bool fadeMaterialOnDeath = true;
    private UnityEngine.Material fadeMaterial;
    private UnityEngine.Color color;
    public float fadeMaterialSpeed = 2;
    public UnityEngine.GameObject boltMesh;
    public bool lookAtPosition;
    private float timer;
    public virtual void Start() {
        this.progress = 0;
    }
    public virtual void FixedUpdate() {
        this.timer = (this.timer + UnityEngine.Time.deltaTime);
        if ((this.go == true)) {
            // Inside FixedUpdate, deltaTime is the fixed step, so progress advances speedMod per
            // second.
            this.progress = (this.progress + (UnityEngine.Time.deltaTime * this.speedMod));
            if ((this.Movement == BoltControl.MovementType.Slerp)) {
                // Slerp treats both positions as vectors from the world origin, so the path curves
                // around the origin; Lerp gives a straight line.
                this.transform.position = UnityEngine.Vector3.Slerp(this.startPos, this.targetPos, this.progress);
            }
            else {
                if ((this.Movement == BoltControl.MovementType.Lerp)) {
                    this.transform.position = UnityEngine.Vector3.Lerp(this.startPos, this.targetPos, this.progress);
                }
            }
            if (((this.progress > 0.5F) && !this.isHit)) {
                this.go = false;
                this.die = true;
            }
            if ((this.progress >= 1)) {
                this.StartCoroutine(this.Explode());
            }
        }
        if ((this.die == true)) {
            if (((this.myLight != null) && (this.myLight.intensity > 0))) {
                this.myLight.intensity = (this.myLight.intensity - (UnityEngine.Time.deltaTime * 2));
            }
            // On a miss dieTime is never shifted, so it counts from the first FixedUpdate.
            if ((this.timer > this.dieTime)) {
                if ((this.fadeMaterialOnDeath == true)) {
                    // Without a boltMesh, color keeps its default alpha of zero, so Die runs as
                    // soon as the time has passed. With a mesh, the fade below turns
                    // fadeMaterialOnDeath off at zero alpha, and the else branch calls Die.
                    if ((this.color.a <= 0)) {
                        this.Die();
                    }
                }
                else {
                    this.Die();
                }
            }
            if (((this.fadeMaterialOnDeath == true) && this.boltMesh)) {
                if (!this.fadeMaterial) {
                    // The material and its starting color are fetched once, on the first death
                    // frame; Die destroys this material instance.
                    this.fadeMaterial = this.boltMesh.GetComponent<UnityEngine.Renderer>().material;
                    this.color = this.fadeMaterial.GetColor("_CoreColor");
                }
                // With fadeMaterialSpeed 2, an alpha of 1 fades out in half a second.
                this.color.a = (this.color.a - (UnityEngine.Time.deltaTime * this.fadeMaterialSpeed));
                this.fadeMaterial.SetColor("_CoreColor", this.color);
                if ((this.color.a <= 0)) {
                    this.fadeMaterialOnDeath = false;
                }
            }
        }
        if (this.lookAtPosition) {
            this.gameObject.transform.LookAt(this.targetPos);
        }
    }
    public virtual System.Collections.IEnumerator Explode() {
        // dieTime becomes relative to the impact: with dieTime 1 and impact at timer 0.8, death
        // can finish once the timer passes 1.8.
        this.dieTime = (this.dieTime + this.timer);
        this.go = false;
        this.die = true;
        if ((this.isHit && (this.myExplosion != null))) {
            {
                int i = 1;
                while ((i <= this.explosionCount)) {
                    // The explosions come one frame apart, all at the same spot, because go is
                    // already false.
                    UnityEngine.Object.Instantiate(this.myExplosion, this.transform.position, UnityEngine.Quaternion.identity);
                    yield return null;
                    i++;
                }
            }
        }
    }
    public virtual void Die() {
        if ((this.fadeMaterial != null)) {
            UnityEngine.Object.Destroy(this.fadeMaterial);
        }
        UnityEngine.Object.Destroy(this.gameObject);
    }
    /// <summary>
    /// Unity also calls Reset in the editor when the component is added or reset. It does not clear
    /// go, die or timer.
    /// </summary>
    public virtual void Reset() {
        this.progress = 0;
        this.transform.position = this.startPos;
        if ((this.myExplosion != null)) {
            UnityEngine.Object.Instantiate(this.myExplosion, this.transform.position, UnityEngine.Quaternion.identity);
        }
    }
    public virtual void Main() {
    }
}
