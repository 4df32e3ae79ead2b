/*
 * Tests the movement and effect scripts, such as bolts, strikes, rockets, shakes and scaling
 * effects. Each test sets targets, speeds and modes, then advances time with Run. It checks
 * positions, scales, colours, particle emission, spawned clones and self-destruction at set times.
 * Worked values in the checks follow from each script's timing, for example halfway along a
 * one-second flight at 0.5 seconds.
 */
using UnityEngine;
using Xunit;

/// <summary>Movement effects.</summary>
public class MovementTests : SceneTest
{
	static Vector3 V(float x, float y, float z = 0) { return new Vector3(x, y, z); }

	[Fact]
	public void BoltControl_flies_in_a_second_explodes_dims_and_dies_after_dieTime()
	{
		var bolt = Make<BoltControl>();
		bolt.gameObject.AddComponent<Spy>();
		bolt.targetPos = V(4, 0);
		bolt.Movement = BoltControl.MovementType.Lerp;
		bolt.myExplosion = Prefab("boom");
		bolt.explosionCount = 2;
		bolt.myLight = Make<Light>("light");
		bolt.go = true;
		Run(0.5f);
		// Lerp covers the flight in one second, so at 0.5 seconds the bolt is halfway from the
		// origin to (4, 0).
		Near(V(2, 0), bolt.transform.position, 0.05f);
		Run(0.52f);
		Assert.Equal(new[] { "SM_Activate" }, Spy.heard);
		// On arrival the bolt sends SM_Activate once and spawns explosionCount explosions at the
		// target.
		Assert.Equal(2, Clones("boom").Length);
		Near(V(4, 0), Clones("boom")[1].transform.position);
		Run(0.5f);
		// Half a second after impact the light has dimmed to 0. The bolt still exists until its
		// dieTime.
		Near(0, bolt.myLight.intensity, 0.05f);
		Assert.True(bolt);
		Run(0.54f);
		Assert.False(bolt);
	}

	[Fact]
	public void BoltControl_arcs_up_with_SlerpControl_slerps_in_a_second_and_Reset_returns_it()
	{
		var arc = Make<BoltControl>();
		arc.startPos = V(-2, 0);
		arc.targetPos = V(2, 0);
		arc.Movement = BoltControl.MovementType.SlerpControl;
		arc.go = true;
		var slerp = Make<BoltControl>();
		slerp.startPos = V(0, 2);
		slerp.targetPos = V(2, 0);
		slerp.go = true;
		Run(0.5f);
		// SlerpControl bends the path upward, so halfway from (-2, 0) to (2, 0) it is above y 1.5.
		Assert.True(arc.transform.position.y > 1.5f);
		// Slerp between two radius-2 vectors 90 degrees apart gives 2 × cos 45° ≈ 1.414 on each
		// axis at the halfway point.
		Near(V(1.414f, 1.414f), slerp.transform.position, 0.05f);
		slerp.Reset();
		// Reset puts the bolt back at startPos.
		Near(V(0, 2), slerp.transform.position);
	}

	[Fact]
	public void VPsyker_Bolt_hit_spawns_one_explosion_a_frame_fades_its_mesh_and_dies()
	{
		var bolt = Make<VPsyker_Bolt>();
		bolt.targetPos = V(4, 0);
		bolt.Movement = BoltControl.MovementType.Lerp;
		bolt.myExplosion = Prefab("boom");
		bolt.explosionCount = 3;
		var shared = new Material();
		shared.SetColor("_CoreColor", new Color(1, 1, 1, 1));
		bolt.boltMesh = Make<Renderer>("mesh").gameObject;
		bolt.boltMesh.GetComponent<Renderer>().sharedMaterial = shared;
		bolt.lookAtPosition = true;
		bolt.go = true;
		Run(1.02f);
		// Explosions are spawned one per frame, so just after impact only one exists.
		Assert.Single(Clones("boom"));
		// With lookAtPosition set, the bolt faces along +x, toward (4, 0).
		Near(V(1, 0, 0), bolt.transform.forward);
		Run(0.04f);
		Assert.Equal(3, Clones("boom").Length);
		Run(0.6f);
		// The mesh's own _CoreColor alpha fades to 0, while the shared material keeps an alpha of
		// 1.
		Assert.True(bolt.boltMesh.GetComponent<Renderer>().material.GetColor("_CoreColor").a <= 0);
		Assert.Equal(1, shared.GetColor("_CoreColor").a);
		Assert.True(bolt);
		Run(0.4f);
		Assert.False(bolt);
	}

	[Fact]
	public void VPsyker_Bolt_miss_stops_past_half_way_without_exploding()
	{
		var bolt = Make<VPsyker_Bolt>();
		bolt.targetPos = V(4, 0);
		bolt.Movement = BoltControl.MovementType.Lerp;
		bolt.myExplosion = Prefab("boom");
		bolt.isHit = false;
		bolt.go = true;
		Run(0.9f);
		// A miss stops near x 2, halfway, and ends without any explosion.
		Near(2, bolt.transform.position.x, 0.05f);
		Run(0.2f);
		Assert.False(bolt);
		Assert.Empty(Clones("boom"));
	}

	[Fact]
	public void ShotController_flies_when_triggered_then_explodes_apart_and_dies()
	{
		var shot = Make<ShotController>();
		shot.targetPos = V(4, 0);
		shot.myParticle = Silent("particle");
		shot.myExplosion = Prefab("boom");
		shot.explosionCount = 2;
		Run();
		shot.Trigger();
		// Trigger switches the particle on at once.
		Assert.True(shot.myParticle.enableEmission);
		Run(1);
		// One second in, the shot is at x 2, so the flight to x 4 takes two seconds.
		Near(2, shot.transform.position.x, 0.05f);
		Run(1.04f);
		Assert.Single(Clones("boom"));
		Run(0.1f);
		// The second explosion comes about 0.1 seconds after the first.
		Assert.Equal(2, Clones("boom").Length);
		Assert.True(shot);
		Run(1);
		Assert.False(shot);
	}

	[Fact]
	public void SoldierRocketController_arcs_to_a_missed_target_then_spawns_its_impact()
	{
		var rocket = Make<SoldierRocketController>();
		rocket.myImpactParticle = Prefab("impact");
		rocket.Init(V(4, 0), true);
		// A miss moves targetLoc 0.5 along x away from the aimed point.
		Assert.Equal(0.5f, System.Math.Abs(rocket.targetLoc.x - 4));
		Run(0.5f);
		Assert.True(rocket.transform.position.y > 1);
		Run(0.54f);
		Assert.False(rocket);
		// The impact clone spawns at the moved targetLoc.
		Near(rocket.targetLoc, Clones("impact")[0].transform.position);
	}

	[Fact]
	public void Bolty_RocketElbow_Controller_slides_across_and_mirrors_when_direc_is_false()
	{
		var elbow = Make<Bolty_RocketElbow_Controller>();
		elbow.myParticle = Go("particle", elbow.gameObject);
		elbow.myParticle.SetActive(false);
		elbow.moveSpeedMod = 0.5f;
		var mirrored = Make<Bolty_RocketElbow_Controller>();
		mirrored.direc = false;
		Run(0.02f);
		// After one frame the elbow sits at x 3.5. The mirrored one sits at -3.5 with its x scale
		// flipped to -1.
		Near(3.5f, elbow.transform.position.x);
		Near(-3.5f, mirrored.transform.position.x);
		Assert.Equal(-1, mirrored.transform.localScale.x);
		elbow.go = true;
		Run(1);
		Assert.True(elbow.myParticle.activeSelf);
		// With moveSpeedMod 0.5 the elbow reaches x 0 after one second, with its particle switched
		// on.
		Near(0, elbow.transform.position.x, 0.1f);
		Run(1.04f);
		Assert.False(elbow);
	}

	[Fact]
	public void Ninja_ComboStrikeScript_streaks_fast_with_particles_only_in_its_range()
	{
		var strike = Make<Ninja_ComboStrikeScript>();
		strike.myParticle = Make<ParticleSystem>("particle");
		strike.go = true;
		var mirrored = Make<Ninja_ComboStrikeScript>();
		mirrored.direc = false;
		Run(4.1f);
		// The mirrored strike has go unset and stays at its mirrored start.
		Near(-3.5f, mirrored.transform.position.x);
		// Around 4.1 seconds the strike is near the middle, and emission is on only in that range.
		Assert.InRange(strike.transform.position.x, -0.7f, 0.7f);
		Assert.True(strike.myParticle.enableEmission);
		Run(0.3f);
		Assert.False(strike.myParticle.enableEmission);
		Run(4);
		Assert.False(strike);
	}

	[Fact]
	public void Ninja_QuickStrikeScript_eases_across_then_dies_after_dieTime()
	{
		var strike = Make<Ninja_QuickStrikeScript>();
		strike.myParticle = Silent("particle");
		strike.go = true;
		Run(0.02f);
		// The strike starts at the right and reaches x 2.8 in the first frame.
		Near(2.8f, strike.transform.position.x);
		Run(0.5f);
		// By 0.52 seconds it has passed x -3 with emission on.
		Assert.True(strike.transform.position.x < -3);
		Assert.True(strike.myParticle.enableEmission);
		Run(1.54f);
		Assert.False(strike);
	}

	[Fact]
	public void Ninja_FlipKickScript_drops_onto_its_spot_then_rises_back()
	{
		var kick = Make<Ninja_FlipKickScript>();
		kick.moveSpeedMod = 1;
		kick.go = true;
		Run(0.02f);
		// The kick drops from above: y 3.43 after one frame, and y 0 at one second.
		Near(3.43f, kick.transform.position.y);
		Run(0.98f);
		Near(0, kick.transform.position.y);
		Run(0.5f);
		// At 1.5 seconds it is halfway back up, near 1.75. It is gone by 2.04.
		Near(1.75f, kick.transform.position.y, 0.1f);
		Run(0.54f);
		Assert.False(kick);
	}

	[Fact]
	public void FlipkickController_kicks_in_then_flips_back_and_is_destroyed()
	{
		var effect = Make<FlipkickController>();
		effect.kick = Go("kick", effect.gameObject);
		effect.flip = Go("flip", effect.gameObject);
		effect.flip.SetActive(false);
		effect.myParticle = Make<ParticleSystem>("particle");
		effect.kickParticle = Make<ParticleSystem>("kickParticle");
		effect.go = true;
		Run(0.5f);
		// Half a second in, the kick has moved to about x 1.75 and the kick particle is still off.
		Near(1.75f, effect.kick.transform.position.x, 0.1f);
		Assert.False(effect.kickParticle.enableEmission);
		Run(0.7f);
		Assert.True(effect.kickParticle.enableEmission);
		Run(1);
		Assert.False(effect.kick.activeSelf);
		// Later the kick object is switched off and the flip object on, rotated about z.
		Assert.True(effect.flip.activeSelf);
		Assert.NotEqual(0, effect.flip.transform.localEulerAngles.z);
		Run(2);
		Assert.False(effect);
	}

	[Fact]
	public void SporeShot_launches_up_and_aside_and_lands_onto_its_end()
	{
		var up = Make<SporeShot>();
		var down = Make<SporeShot>();
		Run();
		up.Launch(2);
		// Land moves onto the given end. It is 0.2 above it at 0.4 seconds and gone by 0.54.
		down.Land(V(5, 0));
		Run(0.4f);
		Near(V(5, 0.2f), down.transform.position);
		Run(0.14f);
		Assert.False(down);
		Run(0.46f);
		// Launch(2) moves the shot up and to the side, reaching (-1, 10) at one second.
		Near(V(-1, 10), up.transform.position, 0.05f);
		Run(1.04f);
		Assert.False(up);
	}

	[Fact]
	public void SineWaveBounce_swings_around_its_start_or_minY()
	{
		var bounce = Make<SineWaveBounce>();
		bounce.transform.position = V(0, 2);
		bounce.maxY = 1;
		bounce.bounceSpeed = (float)System.Math.PI;
		var floored = Make<SineWaveBounce>();
		floored.maxY = 1;
		floored.minY = 5;
		floored.bounceSpeed = bounce.bounceSpeed;
		Run(0.5f);
		// With bounceSpeed π and maxY 1, 0.5 seconds gives sin(π/2) = 1, so y is 2 + 1 = 3.
		Near(3, bounce.transform.localPosition.y);
		// minY 5 replaces the start height, so the floored bounce gives 5 + 1 = 6.
		Near(6, floored.transform.localPosition.y);
		Run(1);
		// At 1.5 seconds sin(3π/2) = -1, so y is 2 - 1 = 1.
		Near(1, bounce.transform.localPosition.y);
	}

	[Fact]
	public void FollowTransform_copies_the_enabled_axes_plus_offset_and_the_facing()
	{
		var target = Go("target").transform;
		target.position = V(1, 2, 3);
		target.localEulerAngles = V(0, 90);
		var follow = Make<FollowTransform>();
		follow.targetTransform = target;
		follow.offset = V(0, 1);
		follow.Z = false;
		follow.faceForward = true;
		Run(0.02f);
		// Z is off, so (1, 2, 3) plus offset (0, 1, 0) gives (1, 3, 0).
		Near(V(1, 3), follow.transform.position);
		Near(90, follow.transform.localEulerAngles.y);
	}

	[Fact]
	public void FollowTransform_snaps_to_the_battle_camera_locally_and_goes_with_its_target()
	{
		// The camera is found by the name BattleBgCamera, even under a parent.
		var camera = Go("BattleBgCamera", Go("rig")).transform;
		camera.localPosition = V(1, 1, 1);
		camera.localEulerAngles = V(0, 0, 30);
		var follow = Make<FollowTransform>();
		follow.snapToBattleBgCam = true;
		follow.useLocalPosition = true;
		follow.matchLocalRotation = true;
		follow.destroyIfNullTarget = true;
		follow.transform.parent = Go("holder").transform;
		follow.transform.parent.position = V(5, 0);
		Run(0.02f);
		// Using local values, the follower copies the camera's local position and rotation despite
		// its holder being at (5, 0).
		Near(V(1, 1, 1), follow.transform.localPosition);
		Near(30, follow.transform.localEulerAngles.z);
		Object.Destroy(camera.gameObject);
		Run(0.04f);
		// With destroyIfNullTarget set, losing the camera removes the follower.
		Assert.False(follow);
	}

	[Fact]
	public void OnAwake_RandomRotation_turns_each_enabled_axis_on_awake_and_on_enable()
	{
		var awake = Make<OnAwake_RandomRotation>();
		awake.transform.localEulerAngles = V(0, 5);
		awake.Y = false;
		awake.xMin = 10;
		awake.xMax = 20;
		awake.zMin = 30;
		awake.zMax = 40;
		awake.Do_OnAwake = true;
		var anim = awake.gameObject.AddComponent<Animator>();
		anim.enabled = false;
		var onEnable = Make<OnAwake_RandomRotation>();
		onEnable.Do_OnEnable = true;
		Run();
		var angles = awake.transform.localEulerAngles;
		Assert.InRange(angles.x, 10, 20);
		// Y is off, so the y angle keeps its 5.
		Assert.Equal(5, angles.y);
		Assert.InRange(angles.z, 30, 40);
		// The disabled animator is switched on again after the rotation.
		Assert.True(anim.enabled);
		var first = onEnable.transform.localEulerAngles;
		awake.gameObject.SetActive(false);
		awake.gameObject.SetActive(true);
		onEnable.gameObject.SetActive(false);
		onEnable.gameObject.SetActive(true);
		// Do_OnAwake turns the object only once, while Do_OnEnable turns it again on each enable.
		Assert.Equal(angles, awake.transform.localEulerAngles);
		Assert.NotEqual(first, onEnable.transform.localEulerAngles);
	}

	[Fact]
	public void ShieldDrain_tints_purple_then_pulls_to_its_target_and_dies()
	{
		var drain = Make<ShieldDrain>();
		drain.transform.position = V(2, 0);
		drain.targetPosition = V(0, 1);
		drain.targetScale = V(0.5f, 0.5f, 0.5f);
		drain.dieTime = 1;
		var shared = new Material { color = new Color(1, 1, 1) };
		var renderer = Make<Renderer>("shield", drain.gameObject);
		renderer.sharedMaterial = shared;
		Run(0.5f);
		// At half a second the copy's colour has moved toward purple, with red near 0.531 and
		// alpha near 0.569. The shared white is untouched.
		Near(0.531f, renderer.material.color.r);
		Near(0.569f, renderer.material.color.a);
		Assert.Equal(new Color(1, 1, 1), shared.color);
		// While tinting, the drain stays where it is. It reaches its target position and scale by
		// 1.1 seconds.
		Near(V(2, 0), drain.transform.position);
		Run(0.6f);
		Near(V(0, 1), drain.transform.position);
		Near(V(0.5f, 0.5f, 0.5f), drain.transform.localScale);
		Run(0.5f);
		Assert.False(drain);
	}

	[Fact]
	public void ThunderclapController_waits_scales_slowly_then_fast_and_dies()
	{
		var clap = Make<ThunderclapController>();
		clap.targetScale = V(3, 3, 3);
		Run(1);
		// For the first second the clap waits at scale 1.
		Near(Vector3.one, clap.transform.localScale);
		Run(0.5f);
		// It grows slowly, to 1.1 at 1.5 seconds, then reaches 3 by 2.5 seconds. It is gone by
		// 3.6.
		Near(1.1f, clap.transform.localScale.x);
		Run(1);
		Near(V(3, 3, 3), clap.transform.localScale);
		Assert.True(clap);
		Run(1.1f);
		Assert.False(clap);
	}

	[Fact]
	public void PortalParticleController_opens_shows_its_core_closes_and_dies()
	{
		var portal = Make<PortalParticleController>();
		portal.myCore = Go("core", portal.gameObject);
		portal.fringeParticles = Make<ParticleSystem>("fringe");
		portal.lightningParticle = Make<ParticleSystem>("lightning");
		portal.dribbleParticle = Make<ParticleSystem>("dribble");
		Run(0.5f);
		// At 0.5 seconds the portal is still closed, with x and y scale 0.
		Near(V(0, 0, 1), portal.transform.localScale);
		Assert.False(portal.myCore.activeSelf);
		Run(1.6f);
		// By 2.1 seconds it has opened to 0.5, and its core appears a second later.
		Near(V(0.5f, 0.5f, 1), portal.transform.localScale);
		Run(1);
		Assert.True(portal.myCore.activeSelf);
		Run(1.5f);
		// When closing, x shrinks back to 0 and all three particle systems stop.
		Near(V(0, 0.5f, 1), portal.transform.localScale);
		Assert.False(portal.fringeParticles.enableEmission || portal.lightningParticle.enableEmission || portal.dribbleParticle.enableEmission);
		Run(1.1f);
		Assert.False(portal);
	}

	[Fact]
	public void OverwatchEFX_Controller_rises_to_100_then_stops_emitting_and_dies()
	{
		var overwatch = Make<OverwatchEFX_Controller>();
		overwatch.myParticle = Silent("particle");
		Run(0.06f);
		// Emission stays off for the first 0.06 seconds.
		Assert.False(overwatch.myParticle.enableEmission);
		Run(0.64f);
		Assert.True(overwatch.myParticle.enableEmission);
		// By 0.7 seconds the effect has risen to y 99 or more, with emission on at start size 0.8
		// and lifetime 1.
		Assert.True(overwatch.transform.localPosition.y >= 99);
		Assert.Equal(0.8f, overwatch.myParticle.startSize);
		Assert.Equal(1, overwatch.myParticle.startLifetime);
		Run(0.3f);
		// Emission stops after 0.3 seconds more, and the object is gone 0.8 seconds after that.
		Assert.False(overwatch.myParticle.enableEmission);
		Run(0.8f);
		Assert.False(overwatch);
	}

	[Fact]
	public void Ninja_AssassinationHitScript_grows_its_slash_holds_widens_and_dies()
	{
		var hit = Make<Ninja_AssassinationHitScript>();
		hit.mySlash = Go("slash", hit.gameObject);
		Run(0.06f);
		// The slash starts at 0.1 wide and grows in y from 0, reaching 1 at 0.5 seconds.
		Near(V(0.1f, 0, 1), hit.mySlash.transform.localScale);
		Run(0.44f);
		Near(V(0.1f, 1, 1), hit.mySlash.transform.localScale);
		Run(0.5f);
		// After holding, the slash widens past 0.5 and the effect dies by 1.5 seconds.
		Assert.True(hit.mySlash.transform.localScale.x > 0.5f);
		Run(0.5f);
		Assert.False(hit);
	}

	[Fact]
	public void Ninja_ExposeWeaknessScript_sits_on_its_transform_grows_and_swells_away_on_Die()
	{
		var mark = Make<Ninja_ExposeWeaknessScript>();
		mark.transform.localScale = V(2, 2, 2);
		mark.myTransform = Go("target").transform;
		mark.myTransform.position = V(1, 2, 3);
		Run(0.02f);
		// The mark is parented to myTransform and sits 0.05 in front of it on z.
		Assert.Equal(mark.myTransform, mark.transform.parent);
		Near(V(1, 2, 2.95f), mark.transform.position);
		// It starts at a tenth of its scale of 2 and grows back to 2 within a second.
		Near(0.2f, mark.transform.localScale.x);
		Run(1);
		Near(2, mark.transform.localScale.y, 0.02f);
		mark.Die();
		Run(0.3f);
		// Die makes it swell past 2.4 and then remove itself by 0.5 seconds.
		Assert.True(mark.transform.localScale.y > 2.4f);
		Run(0.2f);
		Assert.False(mark);
	}

	[Fact]
	public void Ninja_ExposeWeaknessAttack_finds_the_eye_or_hit_point_converges_and_dies()
	{
		var enemy = Go("enemy");
		Go("Hit_FX", enemy).transform.position = V(3, 3);
		Go("Eye", enemy).transform.position = V(1, 1);
		var attack = Make<Ninja_ExposeWeaknessAttack>("attack", enemy);
		attack.myHorLaser = Go("hor", attack.gameObject);
		attack.myVertLaser = Go("vert", attack.gameObject);
		var other = Make<Ninja_ExposeWeaknessAttack>("other", Go("eyeless"));
		Go("Hit_FX", other.transform.parent.gameObject).transform.position = V(3, 3);
		Run();
		attack.Init();
		// Without an Eye under its parent, Init returns the Hit_FX object instead.
		Assert.Equal("Hit_FX", other.Init().name);
		Assert.Null(attack.transform.parent);
		// Init unparents the attack and places it on the Eye, 0.05 in front on z.
		Near(V(1, 1, -0.05f), attack.transform.position);
		attack.Reset();
		// Reset puts the horizontal laser 3 below center. Both lasers then converge to zero by
		// about a second.
		Near(V(0, -3), attack.myHorLaser.transform.localPosition);
		Run(0.5f);
		Assert.InRange(attack.myHorLaser.transform.localPosition.y, -0.3f, -0.1f);
		Run(0.52f);
		Near(Vector3.zero, attack.myVertLaser.transform.localPosition, 0);
		Run(0.3f);
		Assert.False(attack);
	}

	[Fact]
	public void Ninia_ExposeWeaknessHitScript_pulses_its_scale_until_dieTime()
	{
		var hit = Make<Ninia_ExposeWeaknessHitScript>();
		hit.transform.localScale = V(0.045f, 0.045f, 0.045f);
		Run(0.04f);
		// From 0.045 the scale dips to about 0.025 at 0.04 seconds and returns to 0.045 at 0.1.
		// The hit is gone by 1.04.
		Near(0.025f, hit.transform.localScale.x, 0.001f);
		Run(0.06f);
		Near(0.045f, hit.transform.localScale.x, 0.001f);
		Run(0.94f);
		Assert.False(hit);
	}

	[Fact]
	public void MindmeltEffectController_moves_under_the_first_head_below_its_parent()
	{
		var enemy = Go("enemy");
		var head = Go("Head", Go("Body", enemy)).transform;
		head.position = V(1, 2);
		var melt = Make<MindmeltEffectController>("melt", enemy);
		Run(0.02f);
		// The effect moves under the first Head found below its parent, at zero local offset.
		Assert.Equal(head, melt.transform.parent);
		Near(Vector3.zero, melt.transform.localPosition, 0);
		Near(V(1, 2), melt.transform.position);
	}

	[Fact]
	public void RootHackEffectController_follows_its_bone_and_stops_once_asked_or_the_bone_is_gone()
	{
		var bone = Go("bone");
		bone.transform.position = V(1, 1, 1);
		var follower = Make<RootHackEffectController>();
		follower.myFollowBone = bone;
		follower.myParticle = Make<ParticleSystem>("particle");
		var asked = Make<RootHackEffectController>();
		asked.myFollowBone = bone;
		asked.myParticle = Make<ParticleSystem>("other");
		Run(0.02f);
		// The follower sits on the bone, 0.01 in front on z.
		Near(V(1, 1, 0.99f), follower.transform.position);
		asked.gameObject.SendMessage("SM_DestroyParticle");
		Object.Destroy(bone);
		Run(0.04f);
		// Either SM_DestroyParticle or losing the bone stops emission.
		Assert.False(follower.myParticle.enableEmission || asked.myParticle.enableEmission);
		Run(0.44f);
		Assert.True(follower && asked);
		Run(0.1f);
		// Both controllers remain for about half a second after stopping, then are gone.
		Assert.False(follower || asked);
	}

	[Fact]
	public void CameraShakeOnMessage_shakes_the_main_camera_around_its_base_then_snaps_back()
	{
		var camera = Make<Camera>("camera").transform;
		camera.position = V(1, 2, -10);
		var shake = Make<CameraShakeOnMessage>();
		shake.ShakeIntensity = 0.5f;
		shake.ShakeDuration = 1;
		Run();
		shake.Reset();
		shake.triggered = true;
		float early = 0, late = 0;
		for (int i = 0; i < 49; i++)
		{
			Run(0.02f);
			var off = camera.position - V(1, 2, -10);
			// The shake only moves x and y, never z.
			Assert.Equal(0, off.z);
			if (i < 25) early = System.Math.Max(early, System.Math.Max(System.Math.Abs(off.x), System.Math.Abs(off.y)));
			else if (i > 40) late = System.Math.Max(late, System.Math.Abs(off.x));
		}
		// Early offsets stay within the intensity of 0.5. Late ones have decayed below 0.25.
		Assert.InRange(early, 0.3f, 0.5f);
		Assert.InRange(late, 0, 0.25f);
		Run(0.04f);
		// After the duration the camera snaps back exactly to its base position.
		Assert.Equal(V(1, 2, -10), camera.position);
	}
}
