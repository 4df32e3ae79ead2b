/*
 * Plays a repeatable intro cinematic that the space key starts. On one timer it cues the camera
 * shaker and the player ship animator, grows and then shrinks the engine particles and contrails,
 * and moves and turns the camera every frame. After SM_EndOfAnim sets isWaitingToReset, the next
 * space press calls Reset, which restores the starting state so the cinematic can play again.
 */
using UnityEngine;

[System.Serializable]
public class IntroCinematicController : MonoBehaviour {

	public float defaultParticleSize = 1;
	public float particleSize = 1;
	public float sizeSpeed = 0.1F;

	public GameObject cineCam;
	public float camZoomSpeed = 0.01f;

	public float camZrotation;
	public float camXrotation;
	public float camYrotation;

	public ParticleSystem engine1;
	public ParticleSystem engine2;

	public Animator playerShipAnimator;
	public float playerShipCueDelay = 7;
	private bool playerShipCued = false;

	bool triggered = false;

	public ParticleSystem contrail1;
	public ParticleSystem contrail2;

	public GameObject[] shipLights;


	public float duration =3;

	public Animator animationControl;

	bool punchIt;
	float timer = 0;
	public float igniteTime = 1;
	public float particleGrowAmount = 0.01f;
	public float particleShrinkAmount = 0.01f;
	public float contrailStartSize = 0.5f;
	public float contrailShrinkAmount = 0.1f;
	bool go;
	public float goTime = 1.5f;

	public CameraShakeOnMessage shaker;
	public float shakerCueTime = 2.2f; 
	bool shakerCued;

	public void Start()
	{
		contrail1.enableEmission = false;
		contrail2.enableEmission = false;
	}
	
	public void Update ()
	{
		// This is skipped while a reset is pending, so one press only resets and a later press
		// restarts.
		if (Input.GetKeyDown ("space") && isWaitingToReset == false) {
			triggered = true;
			animationControl.SetTrigger("triggered");
		}
		// This check sits outside the triggered block, but timer only advances while triggered, so
		// the ship cue still comes after the start.
		if (timer >= playerShipCueDelay && playerShipCued == false) {
			playerShipCued = true;
			playerShipAnimator.SetTrigger ("triggered");
		}
		if (triggered == true) {
			if( timer > shakerCueTime && shakerCued == false)
			{
				shakerCued = true;
				shaker.triggered = true;
			}
			if (timer < igniteTime) {
				engine1.startSize = 0.1f;
				engine2.startSize = 0.1f;
			}
			// From igniteTime to goTime, the punchIt stage grows the engines each frame. From
			// goTime on, go shrinks the engines and contrails each frame with no floor. With the
			// defaults, frames between 1 s and 1.5 s grow and later frames shrink. All amounts are
			// per frame, not per second.
			if (timer >= igniteTime && punchIt == false && go == false) {
				punchIt = true;
			}
			if (punchIt == true) {
				go = false;
				engine1.startSize += particleGrowAmount;
				engine2.startSize += particleGrowAmount;
				// Contrails are set back to contrailStartSize on every grow frame, so shrinking
				// starts from that size.
				contrail1.startSize = contrailStartSize;
				contrail2.startSize = contrailStartSize;
				contrail1.enableEmission = true;
				contrail2.enableEmission = true;
			}
			if (timer >= goTime && go == false) {
					go = true;
					punchIt = false;
			} 
			if (go == true) {
				punchIt = false;
				engine1.startSize -= particleShrinkAmount;
				engine2.startSize -= particleShrinkAmount;
				contrail1.startSize -= contrailShrinkAmount;
				contrail2.startSize -= contrailShrinkAmount;
			}
		}
		if( triggered == true )
		{
			// The timer advances after the stage checks, so those checks see the previous frame's
			// time.
			timer += Time.deltaTime;
			// Zoom and rotation are added per frame, so their speed depends on frame rate.
			cineCam.transform.position = new Vector3 ( cineCam.transform.position.x, cineCam.transform.position.y, cineCam.transform.position.z + camZoomSpeed);
			cineCam.transform.localEulerAngles = new Vector3 ( cineCam.transform.localEulerAngles.x + camXrotation, cineCam.transform.localEulerAngles.y + camYrotation, cineCam.transform.localEulerAngles.z + camZrotation);
		}
		if (isWaitingToReset == true) {
			if (Input.GetKeyDown ("space")) {
				isWaitingToReset = false;
				Reset ();
			}
		}
	}

	bool isWaitingToReset = false;

	public void SM_EndOfAnim()
	{
		isWaitingToReset = true;
	}

	public void Reset ()
	{
		triggered = false;
		shakerCued = false;
		playerShipCued = false;
		contrail1.startSize = contrailStartSize;
		contrail2.startSize = contrailStartSize;
		contrail1.enableEmission = false;
		contrail2.enableEmission = false;
		timer = 0;
		punchIt = false;
		go = false;
		animationControl.Play ("Waiting");
		playerShipAnimator.Play ("Waiting");
		engine1.startSize = 0.1f;
		engine2.startSize = 0.1f;
		// The camera returns to a fixed pose at z -9, not to a pose recorded at start.
		cineCam.transform.position = new Vector3 ( 0, 0, -9);
		cineCam.transform.localEulerAngles = new Vector3 ( 0,0,0);
	}
		
}
