/*
 * Moves the object's local y along a sine wave each frame while doUpdate is set, around the height
 * taken at Start or, when minY is nonzero, around minY.
 */
using System;
[Serializable()]
public class SineWaveBounce : UnityEngine.MonoBehaviour {
    public float maxY;
    public float minY;
    public float bounceSpeed;
    private float myY;
    private float index;
    public bool doUpdate;
    public SineWaveBounce() {
        this.doUpdate = true;
    }
    public virtual void Start() {
        this.myY = this.transform.localPosition.y;
    }
    public virtual void Update() {
        if ((this.doUpdate == true)) {
            if ((this.minY != 0)) {
                this.myY = this.minY;
            }
            this.index = (this.index + UnityEngine.Time.deltaTime);
            // maxY is the amplitude, so with maxY 0.5 the y swings between base minus 0.5 and base
            // plus 0.5; bounceSpeed sets the rate in radians per second.
            float newY = (this.myY + (this.maxY * UnityEngine.Mathf.Sin((this.bounceSpeed * this.index))));
            UnityEngine.Vector3 position = this.transform.localPosition;
            position.y = newY;
            this.transform.localPosition = position;
        }
    }
    public virtual void Main() {
    }
}
