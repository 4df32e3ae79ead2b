/*
 * Drives a one-shot hammer effect on its own material in three stages: its tint and core colours
 * fade in from zero alpha, it strikes, and then it fades out and destroys its object. Update moves
 * between the stages with the doManifest, doStrike and doFade flags. DoStrikeDelay speeds up the
 * animator, waits strikeDelay seconds and fires the "HammerON" trigger. Event_Impact releases the
 * impact particle and starts the fade.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ForceHammerController : MonoBehaviour {

	public GameObject hammer;
	public Animator hammer_anim;
	public Material hammer_material;
	public Color tintColor_base;
	public Color coreColor_base;
	private Color tintColor_current;
	private Color coreColor_current;
	public float manifestSpeedMod = 2.0f;
	public float manifestStateMaxSpeed = 7.0f;
	public float fadeSpeed = 4.0f;
	public ParticleSystem hammer_energyParticle_A;
	public ParticleSystem hammer_energyParticle_B;
	public ParticleSystem hammer_strikeParticle_A;
	public ParticleSystem hammer_strikeParticle_B;
	public GameObject hammer_impactParticle;
	public bool doManifest;
	public bool doStrike;
	public float strikeDelay = 1.0f;
	public bool doFade;
	private float debugTimer = 0.0f;

	public bool isHit = true;

	public void Start () {
		// Reading Renderer.material gives this renderer its own material instance, so the colour
		// changes below affect only this hammer.
		hammer_material = hammer.GetComponent<Renderer>().material;
		hammer_anim.speed = 0.1f;
		tintColor_current = tintColor_base;
		coreColor_current = coreColor_base;
		// Both colours keep their base RGB but start fully transparent, and manifesting raises
		// alpha back toward the base alpha.
		tintColor_current.a = 0;
		coreColor_current.a = 0;
		hammer_material.SetColor( "_TintColor", tintColor_current );
		hammer_material.SetColor( "_CoreColor", coreColor_current );
	}
	
	public void Update () 
	{
		debugTimer += Time.deltaTime;
		if( doManifest == true )
		{
			if( tintColor_current.a < tintColor_base.a )
			{
				// Alpha rises by manifestSpeedMod per second and can overshoot by one step: at
				// 0.05 s per frame, 0.95 becomes 1.05 against a base of 1.
				tintColor_current.a = tintColor_current.a + ( Time.deltaTime * manifestSpeedMod );
				hammer_material.SetColor( "_TintColor", tintColor_current );
			}
			if( coreColor_current.a < coreColor_base.a )
			{
				coreColor_current.a = coreColor_current.a + ( Time.deltaTime * manifestSpeedMod );
				hammer_material.SetColor( "_CoreColor", coreColor_current );
			}
			// The strike is queued only once both alphas reach their base, and the return makes it
			// start on the next frame.
			if( tintColor_current.a >= tintColor_base.a && coreColor_current.a >= coreColor_base.a && doStrike == false )
			{
				doStrike = true;
				doManifest = false;
				return;
			}
		}
		if( doStrike == true )
		{
			hammer_energyParticle_A.enableEmission = true;
			hammer_energyParticle_B.enableEmission = true;
			// Clearing doStrike at once stops the coroutine from being started again on later
			// frames.
			doStrike = false;
			StartCoroutine( this.DoStrikeDelay() );
		}
		else if( doFade == true )
		{
			// The fade runs at fadeSpeed per second, and only while no strike is pending.
			if( tintColor_current.a > 0 )
			{
				tintColor_current.a = tintColor_current.a - ( Time.deltaTime * fadeSpeed );
				hammer_material.SetColor( "_TintColor", tintColor_current );
			}
			if( coreColor_current.a > 0 )
			{
				coreColor_current.a = coreColor_current.a - ( Time.deltaTime * fadeSpeed );
				hammer_material.SetColor( "_CoreColor", coreColor_current );
			}
			if( tintColor_current.a <= 0 && coreColor_current.a <= 0 )
			{
				Destroy (this.gameObject);
			}
		}
	}
	
	private IEnumerator DoStrikeDelay()
	{
		hammer_anim.speed = manifestStateMaxSpeed;
		hammer_strikeParticle_A.enableEmission = true;
		hammer_strikeParticle_B.enableEmission = true;
		yield return new WaitForSeconds( strikeDelay );
		hammer_anim.speed = 1;
		hammer_anim.SetTrigger("HammerON");
	}
	
	public void Event_Impact()
	{
		if( isHit == true )
		{
			hammer_impactParticle.SetActive( true );
			// Unparenting keeps the impact particle alive when the fade destroys this object.
			hammer_impactParticle.transform.parent = null;
		}
		doFade = true;
	}
}
