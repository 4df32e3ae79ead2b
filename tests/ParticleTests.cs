/*
 * Scene tests for particle, light and effect-spawning components. Each test builds components with
 * the SceneTest helpers, fills their public fields, advances time with Run and then checks
 * emission rates, light intensities, active flags, parents and whether objects were destroyed.
 * Seed writes particles at chosen positions and returns a buffer that GetParticles later fills, so
 * positions can be read back. Wander samples a light over fifty 0.02 steps. Many expected numbers
 * are traced from a per-step change, such as a rate moving by a fixed amount each 0.02 step or a
 * size multiplied by a constant.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Particles, lights and spawned effects.</summary>
public class ParticleTests : SceneTest
{
	/// <summary>
	/// z defaults to zero, so most positions in these tests are written as 2D points.
	/// </summary>
	static Vector3 V(float x, float y, float z = 0) { return new Vector3(x, y, z); }

	/// <summary>
	/// Replaces the system's particles with one particle per given position, in the given order. It
	/// returns an array of the same length, so a later GetParticles call reads particle i back into
	/// slot i, matching at[i].
	/// </summary>
	static ParticleSystem.Particle[] Seed(ParticleSystem system, params Vector3[] at)
	{
		system.SetParticles(at.Select(p => new ParticleSystem.Particle { position = p }).ToArray(), at.Length);
		return new ParticleSystem.Particle[at.Length];
	}

	/// <summary>The light's intensity each frame for a second.</summary>
	float[] Wander(Light light)
	{
		// Each sample is taken after a 0.02 step, so the fifty values cover one second and index i
		// holds the intensity at 0.02 × (i + 1).
		return Enumerable.Range(0, 50).Select(i => { Run(0.02f); return light.intensity; }).ToArray();
	}

	[Fact]
	public void ParticleAttractor_pulls_live_particles_toward_its_object_or_its_local_position()
	{
		var holder = Go("holder");
		var world = Make<ParticleAttractor>("world", holder);
		world.p = Make<ParticleSystem>("p");
		var local = Make<ParticleAttractor>("local", holder);
		local.p = Make<ParticleSystem>("q");
		local.useLocalPosition = true;
		holder.transform.position = V(5, 0);
		// Both attractors sit under the holder at x = 5. The world one pulls toward that point,
		// while the local one, with useLocalPosition, pulls toward its local position of zero.
		var seen = Seed(world.p, V(15, 0));
		Seed(local.p, V(10, 0));
		Run(1);
		world.p.GetParticles(seen);
		// The particle starts 10 units beyond the holder, and the check expects it to keep about
		// 0.447 of that gap after one second, so it should end near 5 + 4.47 = 9.47.
		Near(5 + 10 * 0.447f, seen[0].position.x, 0.05f);
		// The same one-slot buffer is reused because each system was seeded with exactly one
		// particle.
		local.p.GetParticles(seen);
		// Against a target at zero, the particle starting at 10 keeps the same 0.447 fraction of
		// its gap and ends near 4.47 rather than near 9.47.
		Near(10 * 0.447f, seen[0].position.x, 0.05f);
	}

	[Fact]
	public void ChaosParticleAttractor_smooth_damps_live_particles_onto_its_object()
	{
		var chaos = Make<ChaosParticleAttractor>();
		chaos.p = Make<ParticleSystem>("p");
		var seen = Seed(chaos.p, V(10, 0));
		Run(0.4f);
		chaos.p.GetParticles(seen);
		// A mid-way position strictly between the start and the object shows smoothing rather than
		// an instant jump or no movement.
		Assert.InRange(seen[0].position.x, 1, 9);
		Run(3);
		chaos.p.GetParticles(seen);
		// After 3.4 seconds in total, the damping has settled the particle within 0.1 of the
		// object at the origin.
		Near(0, seen[0].position.x, 0.1f);
	}

	[Fact]
	public void FireEffectController_wanders_below_its_start_light_then_fades_out_and_dies()
	{
		var fire = Make<FireEffectController>();
		fire.myParticle = Make<ParticleSystem>("p");
		fire.myLight = Make<Light>("light");
		fire.myLight.intensity = 0.5f;
		var walk = Wander(fire.myLight);
		// The start intensity of 0.5 acts as the ceiling and 0.1 as the floor. More than five
		// distinct values means a light that never changes would fail.
		Assert.True(walk.Min() >= 0.1f && walk.Max() <= 0.5f && walk.Distinct().Count() > 5);
		fire.RemoveEffect();
		// The intensity at the moment of removal is captured, so the fade is checked relative to
		// wherever the random walk left it.
		float light = fire.myLight.intensity;
		Run(0.2f);
		Assert.Equal(5, fire.myParticle.emissionRate);
		// 0.2 seconds is ten 0.02 steps. Multiplying the size by 0.95 on each step gives 0.95 to
		// the tenth power, about 0.599.
		Near(0.95f * 0.95f * 0.95f * 0.95f * 0.95f * 0.95f * 0.95f * 0.95f * 0.95f * 0.95f, fire.myParticle.startSize, 0.001f);
		// Over the same ten steps, the intensity drops by 0.1 in total, which is 0.01 per step.
		Near(light - 0.1f, fire.myLight.intensity, 0.001f);
		Run(1.84f);
		// Assert.False on a Unity object is true once it has been destroyed. Here, 2.04 seconds
		// after RemoveEffect, the whole controller is gone.
		Assert.False(fire);
	}

	[Fact]
	public void ParticleEffectController_keeps_its_light_between_a_tenth_and_two_then_dies_when_removed()
	{
		var effect = Make<ParticleEffectController>();
		effect.myParticle = Make<ParticleSystem>("p");
		effect.myLight = Make<Light>("light");
		effect.myLight.intensity = 1.9f;
		var walk = Wander(effect.myLight);
		// A maximum above the 1.9 start proves the walk can climb above its start value, while
		// still staying capped at 2.
		Assert.True(walk.Min() >= 0.1f && walk.Max() <= 2 && walk.Max() > 1.9f);
		effect.RemoveEffect();
		Run(2.04f);
		Assert.False(effect);
	}

	[Fact]
	public void FlickerLight_pulses_between_its_bounds_with_random_colours_or_flickers_within_them()
	{
		var red = new Color(1, 0, 0);
		var blue = new Color(0, 0, 1);
		var pulse = Make<FlickerLight>();
		pulse.myLight = pulse.gameObject.AddComponent<Light>();
		pulse.doPulse = true;
		pulse.pulseSpeedMod = 2;
		pulse.minIntensity = 0.2f;
		pulse.randomLightColors = new[] { red, blue, red, blue };
		pulse.newRandomColorOnPhase = true;
		pulse.particle = Make<ParticleSystem>("p");
		// flicker holds the Light, so its FlickerLight settings are reached through GetComponent.
		var flicker = Make<FlickerLight>("flicker").gameObject.AddComponent<Light>();
		flicker.GetComponent<FlickerLight>().doFlicker = true;
		flicker.GetComponent<FlickerLight>().minIntensity = 0.2f;
		Run(0.02f);
		// A single step is enough for the pulse to give the particle a start colour taken from the
		// red and blue palette.
		Assert.Contains(pulse.particle.startColor, new[] { red, blue });
		var colours = Enumerable.Range(0, 100).Select(i => { Run(0.02f); return pulse.myLight.color; }).ToArray();
		// A red value strictly between 0.2 and 0.8 can only come from blending between palette
		// colours, not from switching between them instantly.
		Assert.Contains(colours, c => c.r > 0.2f && c.r < 0.8f);
		// Red and blue summing to one on every sample means each blend lies on the straight line
		// between pure red and pure blue.
		Assert.All(colours, c => Near(1, c.r + c.b));
		var swing = Wander(pulse.myLight);
		Near(0.2f, swing.Min(), 0.05f);
		Near(1, swing.Max(), 0.05f);
		// With pulseSpeedMod 2, the peak and the trough fall about 25 samples apart, which is half
		// a second.
		Assert.InRange(System.Math.Abs(System.Array.IndexOf(swing, swing.Max()) - System.Array.IndexOf(swing, swing.Min())), 24, 26);
		var walk = Wander(flicker);
		// The flicker stays inside the same 0.2 to 1 band but must still vary.
		Assert.True(walk.Min() >= 0.2f && walk.Max() <= 1 && walk.Distinct().Count() > 5);
	}

	[Fact]
	public void FlurryController_climbs_to_its_max_then_falls_away_and_dies()
	{
		var flurry = Make<FlurryController>();
		flurry.myParticle = Make<ParticleSystem>("p");
		flurry.myParticle.emissionRate = 0;
		Run(0.2f);
		// Ten steps take the rate from 0 to 100, which is 10 per step.
		Assert.Equal(100, flurry.myParticle.emissionRate);
		Run(1);
		// At 10 per step, sixty steps would reach 600, so ending at exactly 500 shows the climb
		// stops at its maximum.
		Assert.Equal(500, flurry.myParticle.emissionRate);
		flurry.isActive = false;
		Run(0.96f);
		// Forty-eight steps at 10 each take the rate down from 500 to 20.
		Assert.Equal(20, flurry.myParticle.emissionRate);
		Run(0.04f);
		// The two remaining steps take the rate to zero, and by then the controller has been
		// destroyed.
		Assert.False(flurry);
	}

	[Fact]
	public void Hacker_ChaosScript_attracts_then_explodes_at_the_attractor_and_dies()
	{
		var chaos = Make<Hacker_ChaosScript>();
		chaos.isRampingUp = true;
		chaos.rampTime = 0.5f;
		chaos.attractTime = 1;
		chaos.destroyTime = 1.5f;
		chaos.myParticleSystem = Make<ParticleSystem>("p", chaos.gameObject);
		chaos.myAttractor = Go("attractor", chaos.gameObject);
		chaos.myAttractor.transform.position = V(1, 1);
		chaos.myAttractor.SetActive(false);
		chaos.myExplosion = Go("explosion", chaos.gameObject);
		chaos.myExplosion.SetActive(false);
		// 0.56 seconds is just past rampTime, when the attractor should appear but the explosion
		// should not.
		Run(0.56f);
		Assert.True(chaos.myAttractor.activeSelf);
		Assert.False(chaos.myExplosion.activeSelf);
		// After 1.06 seconds, just past attractTime, emission stops and the explosion fires.
		Run(0.5f);
		Assert.Equal(0, chaos.myParticleSystem.emissionRate);
		Assert.True(chaos.myExplosion.activeSelf);
		Assert.Null(chaos.myExplosion.transform.parent);
		// The explosion is detached and moved to the attractor's world position of (1, 1).
		Near(V(1, 1), chaos.myExplosion.transform.position);
		Run(0.5f);
		Assert.False(chaos);
		// Because it was detached, the explosion outlives the destroyed chaos object at 1.56
		// seconds.
		Assert.True(chaos.myExplosion);
	}

	[Fact]
	public void OverchargeController_charges_part_by_part_reverses_the_stream_and_dies()
	{
		var battleBox = Go("BattleBox");
		var charge = Make<OverchargeController>();
		charge.batteryParts = new[] { Make<ParticleSystem>("battery") };
		charge.chargeParts = new[] { Make<ParticleSystem>("a", charge.gameObject), Make<ParticleSystem>("b", charge.gameObject) };
		charge.chargeParts[0].gameObject.SetActive(false);
		charge.chargeParts[1].gameObject.SetActive(false);
		Run(0.02f);
		// The object named BattleBox is created before the first step, and after that step the
		// controller is its child.
		Assert.Equal(battleBox.transform, charge.transform.parent);
		Run(1.1f);
		Assert.True(charge.chargeParts[0].gameObject.activeSelf);
		// The charge parts turn on one at a time: the first after about a second, the second about
		// a second later.
		Assert.False(charge.chargeParts[1].gameObject.activeSelf);
		Run(1);
		Assert.True(charge.chargeParts[1].gameObject.activeSelf);
		// A start speed of −0.5 on the battery and on the last charge part is the reversed stream.
		Assert.Equal(-0.5f, charge.batteryParts[0].startSpeed);
		Assert.Equal(-0.5f, charge.chargeParts[1].startSpeed);
		Assert.True(charge.batteryParts[0].enableEmission);
		Run(1);
		// About a second after the reversal, emission is off on the battery and on the first
		// charge part.
		Assert.False(charge.batteryParts[0].enableEmission || charge.chargeParts[0].enableEmission);
		Run(1);
		Assert.False(charge);
	}

	[Fact]
	public void SpewController_is_silent_until_StartSpew_and_StopSpew_drops_the_rates()
	{
		var spew = Make<SpewController>();
		spew.droplets = Make<ParticleSystem>("droplets");
		spew.chunks = Make<ParticleSystem>("chunks");
		Run();
		Assert.False(spew.droplets.enableEmission || spew.chunks.enableEmission);
		spew.StartSpew();
		Assert.True(spew.droplets.enableEmission && spew.chunks.enableEmission);
		Assert.Equal(50, spew.chunks.emissionRate);
		spew.StopSpew();
		// StopSpew sets both rates to zero, but the test does not require emission to be disabled.
		Assert.Equal(0, spew.droplets.emissionRate + spew.chunks.emissionRate);
	}

	[Fact]
	public void TarPitEffectController_detaches_on_death_and_fades_five_a_frame()
	{
		var parent = Go("parent");
		var pit = Make<TarPitEffectController>("pit", parent);
		parent.transform.position = V(1, 2);
		pit.myParticle = Make<ParticleSystem>("p");
		pit.myParticle.emissionRate = 20;
		Run();
		pit.TriggerDeath();
		Assert.Null(pit.transform.parent);
		Near(V(1, 2), pit.transform.position);
		Run(0.06f);
		// Three 0.02 steps take the rate from 20 to 5, which is 5 per step. One more step reaches
		// zero and destroys the effect.
		Assert.Equal(5, pit.myParticle.emissionRate);
		Run(0.02f);
		Assert.False(pit);
	}

	[Fact]
	public void TarballController_grows_to_its_max_primes_then_dumps_four_times_faster()
	{
		var tar = Make<TarballController>();
		tar.myParticle = Make<ParticleSystem>("p");
		var test = Make<TarballController>("test");
		test.myParticle = Make<ParticleSystem>("q");
		test.myParticle.emissionRate = 0;
		// testInit lets this controller start by itself, while tar only starts once it receives
		// Init by SendMessage.
		test.testInit = true;
		Run();
		tar.gameObject.SendMessage("Init");
		Assert.Equal(0, tar.myParticle.emissionRate);
		Assert.Equal(0.5f, tar.myParticle.startLifetime);
		Run(1.1f);
		// After 1.1 seconds, growth has stopped at 400.
		Assert.Equal(400, tar.myParticle.emissionRate);
		Assert.True(test.myParticle.emissionRate > 0);
		Run(1.3f);
		Assert.Equal(800, tar.myParticle.emissionRate);
		Assert.Equal(0.8f, tar.myParticle.startLifetime);
		// Priming doubles the rate to 800 and sets both lifetime and gravity to 0.8.
		Assert.Equal(0.8f, tar.myParticle.gravityModifier);
		Run(0.3f);
		// The expected mid-dump rate is 800 − 320 = 480. The next 0.4 seconds then bring it down
		// to zero.
		Assert.Equal(800 - 32 * 10, tar.myParticle.emissionRate);
		Run(0.4f);
		Assert.Equal(0, tar.myParticle.emissionRate);
	}

	[Fact]
	public void MirrorPrismController_shows_its_prism_after_the_delay()
	{
		var prism = Make<MirrorPrismController>();
		prism.delay = 0.5f;
		prism.prismParticle = Make<ParticleSystem>("prism", prism.gameObject);
		prism.prismParticle.gameObject.SetActive(false);
		Run(0.5f);
		Assert.False(prism.prismParticle.gameObject.activeSelf);
		// Reaching exactly the 0.5 delay is not enough to show the prism. It appears within the
		// following two steps.
		Run(0.04f);
		Assert.True(prism.prismParticle.gameObject.activeSelf);
	}

	[Fact]
	public void EFX_Soldier_Gremade_Frag_drops_its_mesh_then_explodes_a_frame_later()
	{
		var grenade = Make<EFX_Soldier_Gremade_Frag>();
		grenade.grenadeMesh = Go("mesh", grenade.gameObject);
		grenade.explosionEffect = Go("explosion", grenade.gameObject);
		grenade.explosionEffect.SetActive(false);
		Run();
		grenade.gameObject.SendMessage("SM_Arrived");
		Assert.False(grenade.explosionEffect.activeSelf);
		Run(0.02f);
		// One step after SM_Arrived, the mesh and the grenade are gone. The explosion survives
		// because it has been unparented.
		Assert.False(grenade.grenadeMesh);
		Assert.False(grenade);
		Assert.True(grenade.explosionEffect.activeSelf);
		Assert.Null(grenade.explosionEffect.transform.parent);
	}

	[Fact]
	public void ForceHammerController_manifests_strikes_on_cue_and_fades_after_the_impact()
	{
		var shared = new Material();
		var controller = Make<ForceHammerController>();
		controller.hammer = Make<Renderer>("hammer", controller.gameObject).gameObject;
		controller.hammer.GetComponent<Renderer>().sharedMaterial = shared;
		controller.hammer_anim = controller.hammer.AddComponent<Animator>();
		controller.tintColor_base = new Color(1, 1, 1, 0.8f);
		controller.coreColor_base = new Color(1, 1, 1, 0.6f);
		controller.hammer_energyParticle_A = Silent("a");
		controller.hammer_energyParticle_B = Silent("b");
		controller.hammer_strikeParticle_A = Silent("c");
		controller.hammer_strikeParticle_B = Silent("d");
		controller.hammer_impactParticle = Go("impact", controller.gameObject);
		controller.hammer_impactParticle.SetActive(false);
		controller.doManifest = true;
		var listener = Make<ForceHammer_StrikeListener>("listener");
		listener.controller = controller;
		Run(0.02f);
		// In Unity, Renderer.material returns a material belonging to that renderer. The check on
		// shared shows the colours were written to that copy, not to the shared asset.
		var material = controller.hammer.GetComponent<Renderer>().material;
		Near(0.04f, material.GetColor("_TintColor").a);
		Assert.False(shared.HasProperty("_TintColor"));
		Run(0.5f);
		// About half a second after manifesting, both alphas have reached their base values.
		Near(0.8f, material.GetColor("_TintColor").a, 0.05f);
		Near(0.6f, material.GetColor("_CoreColor").a, 0.05f);
		Assert.Equal(7, controller.hammer_anim.speed);
		Assert.True(controller.hammer_energyParticle_B.enableEmission && controller.hammer_strikeParticle_A.enableEmission);
		Run(1);
		Assert.Equal(1, controller.hammer_anim.speed);
		// The animator speed has returned to 1, and the HammerON trigger has been set exactly
		// once.
		Assert.Equal(new[] { "HammerON" }, controller.hammer_anim.triggers);
		// The impact arrives through the listener, which forwards it to its controller. The impact
		// effect is switched on and detached.
		listener.gameObject.SendMessage("Event_Impact");
		Assert.True(controller.hammer_impactParticle.activeSelf);
		Assert.Null(controller.hammer_impactParticle.transform.parent);
		Run(0.1f);
		// A tenth of a second after the impact, the core alpha is part-way through its fade from
		// 0.6.
		Assert.InRange(material.GetColor("_CoreColor").a, 0.1f, 0.5f);
		Run(0.2f);
		Assert.False(controller);
		// The impact effect outlives the destroyed controller because it was detached.
		Assert.True(controller.hammer_impactParticle);
	}

	[Fact]
	public void Riggo_ChestLaster_Controller_preps_its_lasers_fires_each_bolt_apart_onto_its_target_and_dies()
	{
		var rig = Make<Riggo_ChestLaster_Controller>();
		rig.shotMovement = BoltControl.MovementType.SlerpControl;
		var first = Make<BoltControl>("first", rig.gameObject);
		var second = Make<BoltControl>("second", rig.gameObject);
		var emitter = Silent("emitter", second.gameObject);
		Run();
		rig.gameObject.SendMessage("SM_PrepAllLasers");
		Assert.True(emitter.enableEmission);
		rig.gameObject.SendMessage("SM_FireAllLasers");
		Assert.True(first.go);
		Assert.False(second.go);
		// Only the first bolt fires at once, with speedMod 2. The second waits about 0.12 seconds.
		Assert.Equal(2, first.speedMod);
		Run(0.12f);
		Assert.True(second.go);
		// The second bolt's target falls inside a small box around (0, 0.2, 0).
		Assert.InRange(second.targetPos.x, -0.3f, 0.3f);
		Assert.InRange(second.targetPos.y, 0.1f, 0.3f);
		Assert.InRange(second.targetPos.z, -0.1f, 0.1f);
		Run(0.6f);
		// With SlerpControl, 0.6 seconds is enough for both bolts to reach their targets.
		Near(first.targetPos, first.transform.position);
		Near(second.targetPos, second.transform.position);
		Run(2.4f);
		Assert.True(rig);
		Run(0.2f);
		// The rig is still alive at 3.32 seconds and gone by 3.52 seconds.
		Assert.False(rig);
	}

	[Fact]
	public void ScorchController_spawns_stretched_turned_scorches_under_the_BattleBox()
	{
		var battleBox = Go("BattleBox");
		var scorcher = Make<ScorchController>();
		scorcher.transform.position = V(1, 0, 2);
		scorcher.scorch = Prefab("scorch");
		scorcher.scorch_min = 2;
		// With scorch_min equal to scorch_max, each activation spawns exactly two scorches.
		scorcher.scorch_max = 2;
		scorcher.sizeModMin = 0.5f;
		scorcher.sizeModMax = 0.5f;
		scorcher.ActivateOnStart = true;
		scorcher.RandomYRotation = true;
		Run(0.02f);
		Assert.Equal(2, Count(battleBox));
		scorcher.gameObject.SendMessage("SM_Activate");
		// ActivateOnStart produced the first two scorches, and SM_Activate adds two more under
		// BattleBox.
		Assert.Equal(4, Count(battleBox));
		var scorch = Clones("scorch")[3].transform;
		Near(V(1, 0.01f, 2), scorch.position);
		// The newest clone sits 0.01 above the scorcher. A size mod of 0.5 gives a scale of 1.5 on
		// x and z, while y stays 1.
		Near(V(1.5f, 1, 1.5f), scorch.localScale);
		Assert.Contains(Clones("scorch"), s => s.transform.localEulerAngles.y != 0);
	}

	[Fact]
	public void ScorchParticle_lives_its_time_then_shrinks_evenly_and_dies()
	{
		var scorch = Make<ScorchParticle>();
		scorch.lifeMin = scorch.lifeMax = 0.5f;
		scorch.transform.localScale = V(0.2f, 1, 3);
		Run(0.4f);
		Near(V(0.2f, 1, 3), scorch.transform.localScale);
		Run(0.2f);
		// Once its 0.5 life ends, the uneven scale (0.2, 1, 3) becomes uniform, with all three
		// axes near 0.19.
		Near(V(0.19f, 0.19f, 0.19f), scorch.transform.localScale, 0.003f);
		Run(2);
		Assert.False(scorch);
	}

	[Fact]
	public void BurningShardParticle_is_pushed_away_then_shrinks_after_its_life_or_below_z_half()
	{
		var shard = Make<BurningShardParticle>();
		shard.transform.position = V(0, 0, 1);
		shard.transform.localScale = V(0.01f, 0.01f, 0.01f);
		var body = shard.gameObject.AddComponent<Rigidbody>();
		shard.lifeMin = shard.lifeMax = 0.5f;
		var low = Make<BurningShardParticle>("low");
		// low's position is never set. It shrinks within 0.4 seconds, while shard at z = 1, with a
		// 0.5 life, keeps its size.
		low.transform.localScale = V(0.01f, 0.01f, 0.01f);
		Run();
		shard.TriggerExplosiveForce();
		// The explosive force must give the rigidbody an upward speed above 0.5.
		Assert.True(body.velocity.y > 0.5f);
		Run(0.4f);
		Assert.True(shard.transform.position.y > 0.2f);
		Assert.Equal(0.01f, shard.transform.localScale.x);
		Assert.True(low.transform.localScale.x < 0.01f);
		Run(0.2f);
		// Once shard's 0.5 life has passed, it starts to shrink too.
		Assert.True(shard.transform.localScale.x < 0.01f);
		Run(1);
		Assert.False(shard);
	}

	[Fact]
	public void Enemy_Ai_Pixel_Control_hides_shows_plays_and_bursts_its_pixels()
	{
		var enemy = Make<Enemy_Ai_Pixel_Control>("enemy");
		enemy.pixelContainer = Go("pixels", enemy.gameObject);
		enemy.pixelContainer.SetActive(false);
		for (int i = 0; i < 3; i++) Make<Animator>("pixel", enemy.pixelContainer);
		enemy.enableThese = new[] { Go("eyes", enemy.gameObject) };
		enemy.enableThese[0].SetActive(false);
		enemy.myParticle = Make<ParticleSystem>("p");
		Run();
		Assert.Equal(3, enemy.myPixels.Length);
		// The pixels are the three Animator children of the inactive container, and all of them
		// are hidden at first.
		Assert.All(enemy.myPixels, p => Assert.False(p.gameObject.activeSelf));
		enemy.gameObject.SendMessage("SM_CombatStart");
		Assert.True(enemy.enableThese[0].activeSelf);
		Assert.Single(enemy.myPixels, p => p.gameObject.activeSelf);
		Run(0.02f);
		// Pixels are revealed one per step: one on SM_CombatStart and another after the next step.
		Assert.Equal(2, enemy.myPixels.Count(p => p.gameObject.activeSelf));
		enemy.PlayPixelAnim("Idle");
		Assert.True(enemy.pixelContainer.activeSelf);
		// PlayPixelAnim also activates the container and sets the same state on every pixel.
		Assert.All(enemy.myPixels, p => Assert.Equal("Idle", p.state));
		enemy.gameObject.SendMessage("SM_Die");
		Assert.False(enemy.myParticle.enableEmission);
		Run(0.06f);
		Assert.All(enemy.myPixels, p =>
		{
			Assert.False(p.enabled);
			Assert.True(p.GetComponent<Rigidbody>().velocity.magnitude > 0);
			// After dying, each pixel has its animator disabled and has been given a moving
			// Rigidbody, a SphereCollider and a ParticleCleaner.
			Assert.True(p.GetComponent<SphereCollider>() && p.GetComponent<ParticleCleaner>());
		});
	}

	[Fact]
	public void MapHelper_CreateParticle_spawns_its_particle_unparented_drops_the_marker_and_goes()
	{
		var map = Go("map");
		var helper = Make<MapHelper_CreateParticle>("helper", map);
		helper.createThisParticle = Prefab("particle");
		helper.mapMarker = Go("marker", map);
		map.transform.position = V(1, 2, 3);
		Run(0.02f);
		var particle = Clones("particle").Single().transform;
		Assert.Null(particle.parent);
		Near(V(1, 2, 3), particle.position);
		Assert.False(helper.mapMarker);
		// After one step, the particle is spawned unparented at the map's position and the marker
		// is destroyed. The helper itself is destroyed one step later.
		Assert.True(helper);
		Run(0.02f);
		Assert.False(helper);
	}

	[Fact]
	public void DEBUG_SpawnEnvironmentProp_spawns_respawns_and_clears_props_in_their_slots()
	{
		var spawner = Make<DEBUG_SpawnEnvironmentProp>();
		spawner.slot_0 = Go("slot0");
		spawner.slot_1 = Go("slot1");
		spawner.slot_2 = Go("slot2");
		spawner.SetProp_0(Prefab("a"));
		spawner.SetProp_1(Prefab("b"));
		Run();
		spawner.SpawnProp(0);
		var first = spawner.prop_0;
		spawner.SpawnProp(0);
		spawner.SpawnProp(2);
		Run(0.02f);
		// Spawning into an occupied slot destroys the old prop. Slot 2 stays empty because no prop
		// was set for it.
		Assert.False(first);
		Assert.Equal(1, Count(spawner.slot_0));
		Assert.Equal(0, Count(spawner.slot_2));
		spawner.CheckPropInSlot(0);
		spawner.CheckPropInSlot(1);
		Assert.Equal(spawner.slot_1.transform, spawner.prop_1.transform.parent);
		// Only one clone of a is left, since the first was destroyed, plus one clone of b created
		// by CheckPropInSlot(1).
		Assert.Equal(2, Clones("a").Length + Clones("b").Length);
		spawner.SpawnProps();
		Run(0.02f);
		Assert.Equal(0, Count(spawner.slot_0) + Count(spawner.slot_1));
		Run(0.02f);
		// SpawnProps empties both slots on one step and refills them on the next.
		Assert.Equal(2, Count(spawner.slot_0) + Count(spawner.slot_1));
		spawner.Clear();
		spawner.CheckPropInSlot(0);
		Run(0.02f);
		// After Clear, CheckPropInSlot(0) does not refill slot 0 by the following step.
		Assert.Equal(0, Count(spawner.slot_0) + Count(spawner.slot_1));
	}

	[Fact]
	public void ManualAnimationCleanup_disables_and_destroys_every_animator_below_it()
	{
		var cleanup = Make<ManualAnimationCleanup>();
		var active = Make<Animator>("active", cleanup.gameObject);
		var hidden = Make<Animator>("hidden", cleanup.gameObject);
		hidden.gameObject.SetActive(false);
		Run();
		cleanup.DoManualAnimationCleanup();
		Assert.False(active.enabled || hidden.enabled);
		Run(0.02f);
		Assert.False(active || hidden);
		// Only the Animator components are destroyed, so the inactive child object itself remains.
		Assert.True(hidden.gameObject);
	}

	[Fact]
	public void shieldShatter_grows_then_cracks_fades_and_scatters_its_shards_and_dies()
	{
		var shared = new Material { color = new Color(1, 1, 1, 1) };
		var shield = Make<shieldShatter>();
		shield.targetScale = V(2, 2, 2);
		shield.holdTime = 0.5f;
		shield.shatterForce = 3;
		shield.destroyTime = 1.5f;
		var shards = new[] { Make<shardShatter>("a", shield.gameObject), Make<shardShatter>("b", shield.gameObject) };
		foreach (var shard in shards) shard.gameObject.AddComponent<Renderer>().sharedMaterial = shared;
		var killed = Make<shieldShatter>("killed");
		killed.holdTime = 5;
		var kept = Make<shardShatter>("kept", killed.gameObject);
		kept.gameObject.AddComponent<Renderer>().sharedMaterial = shared;
		Run(0.3f);
		// By 0.3 seconds, the shield has grown to its target scale of 2.
		Near(V(2, 2, 2), shield.transform.localScale, 0.02f);
		Run(0.3f);
		Assert.All(shards, s => Assert.InRange(s.transform.localScale.x, 0.95f, 1.05f));
		Run(0.4f);
		Assert.All(shards, s => Assert.InRange(s.transform.localScale.x, 1.4f, 3));
		Assert.All(shards, s => Assert.InRange(s.myMaterial.color.a, 0, 0.6f));
		// The shards fade their own materials, so the shared material keeps its full alpha.
		Assert.Equal(1, shared.color.a);
		killed.KillYourself();
		// KillYourself leaves the shard at its original scale of about 1 at the moment it is
		// called.
		Assert.InRange(kept.transform.localScale.x, 0.95f, 1.05f);
		Run(0.6f);
		Assert.False(shield.gameObject);
		Assert.False(killed);
		// The killed shield's component is destroyed while its object remains. The first shield's
		// whole object is gone after destroyTime.
		Assert.True(killed.gameObject);
	}
}
