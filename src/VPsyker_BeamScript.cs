/*
 * Draws a jittering ten-point line between a source and a target object and scrolls its texture.
 * Each frame the ends are pinned to the two objects and the eight inner points are spread along
 * the straight path with a random positive x and y offset. Without fail, the width eases toward
 * 0.2 and the light dims after half a second. With fail, the width shrinks and the object is
 * destroyed at zero width or as soon as the target is gone.
 */
using System;
[Serializable()]
public class VPsyker_BeamScript : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject mySource;
    public UnityEngine.GameObject myTarget;
    public UnityEngine.LineRenderer myLine;
    public float beamXMod = 1;
    public float beamYMod = 1;
    public float scrollSpeedY = 1;
    public float scrollSpeedX = 1;
    public UnityEngine.Vector2 scroll = new UnityEngine.Vector2(0, 0);
    public UnityEngine.Light myLight;
    public float grow;
    private float dieTime = 0.5F;
    private float timer;
    public bool fail;
    private UnityEngine.Material mat;
    /// <summary>
    /// Reading LineRenderer.material gives a material instance owned by this renderer, so the
    /// script destroys that instance itself.
    /// </summary>
    public virtual void OnDestroy() {
        if (this.mat) {
            UnityEngine.MonoBehaviour.DestroyImmediate(this.mat);
        }
    }
    public virtual void Start() {
        this.mat = this.myLine.material;
    }
    public virtual void Update() {
        this.timer = (this.timer + UnityEngine.Time.deltaTime);
        if (!this.fail) {
            if ((this.grow < 0.2F)) {
                // Each frame closes 10% of the gap to 0.2: from 0 the width goes 0.02, 0.038,
                // 0.0542, approaching 0.2.
                this.grow = (this.grow + ((0.2F - this.grow) * 0.1F));
                this.myLine.SetWidth(this.grow, this.grow);
            }
            // After dieTime, 0.5 seconds, the intensity drops by 0.2 every frame.
            if (((this.timer > this.dieTime) && this.myLight)) {
                this.myLight.intensity = (this.myLight.intensity - 0.2F);
            }
        }
        else {
            if ((this.grow > 0)) {
                this.grow = (this.grow - 0.01F);
                this.myLine.SetWidth(this.grow, this.grow);
            }
            if (this.myLight) {
                this.myLight.intensity = (this.myLight.intensity - 0.5F);
            }
            if ((this.grow <= 0)) {
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
        if ((this.myTarget == null)) {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        else {
            this.myLine.SetPosition(0, this.mySource.transform.position);
            // Index 9 is the target end, so the line is expected to hold ten positions.
            this.myLine.SetPosition(9, this.myTarget.transform.position);
            this.mat.SetTextureOffset("_MainTex", this.scroll);
            this.scroll.x = (this.scroll.x + (this.scrollSpeedX * UnityEngine.Time.deltaTime));
            this.scroll.y = (this.scroll.y + (this.scrollSpeedY * UnityEngine.Time.deltaTime));
            // Each offset wraps back to 0 once it passes 100.
            if ((this.scroll.x > 100)) {
                this.scroll.x = 0;
            }
            if ((this.scroll.y > 100)) {
                this.scroll.y = 0;
            }
            {
                int i = 1;
                while ((i < 9)) {
                    float dy = (this.myTarget.transform.position.y - this.mySource.transform.position.y);
                    float dz = (this.myTarget.transform.position.z - this.mySource.transform.position.z);
                    float dx = (this.myTarget.transform.position.x - this.mySource.transform.position.x);
                    float offsetX = UnityEngine.Random.Range(0, this.beamXMod);
                    float offsetY = UnityEngine.Random.Range(0, this.beamYMod);
                    // Point i sits at i/10 of the way from source to target. For i 5 and dx 4, x
                    // is source.x plus 2 plus a random value from 0 to beamXMod; z gets no jitter.
                    float x = (this.mySource.transform.position.x + ((dx * (i / 10F)) + offsetX));
                    float y = (this.mySource.transform.position.y + ((dy * (i / 10F)) + offsetY));
                    UnityEngine.Vector3 point = new UnityEngine.Vector3(x, y, (this.mySource.transform.position.z + (dz * (i / 10F))));
                    this.myLine.SetPosition(i, point);
                    i++;
                }
            }
        }
    }
    public virtual void Main() {
    }
}
