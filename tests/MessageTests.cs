/*
 * Tests the message, event and lifecycle scripts: scripts that send messages after a delay, relay
 * animation events, or destroy, disable or deactivate objects. Each test advances time with Run on
 * either side of a delay. It checks Spy.heard, the Debug log, or whether a component or object
 * still exists.
 */
using UnityEngine;
using Xunit;

/// <summary>Messages and lifecycle.</summary>
public class MessageTests : SceneTest
{
	[Fact]
	public void OnStart_SendMessage_sends_after_its_delay_then_removes_itself()
	{
		var send = Make<OnStart_SendMessage>();
		send.target = Make<Spy>("target").gameObject;
		send.message = "Ping";
		send.delay = 0.5f;
		Run(0.4f);
		// Before the 0.5-second delay nothing has been sent.
		Assert.Empty(Spy.heard);
		Run(0.2f);
		Assert.Equal(new[] { "Ping" }, Spy.heard);
		// Sending also removes the component, so it reads false.
		Assert.False(send);
	}

	[Fact]
	public void OnStart_SendMessage_passes_its_argument_sends_on_each_enable_and_stays_without_a_message()
	{
		var target = Make<Spy>("target").gameObject;
		var onEnable = Make<OnStart_SendMessage>();
		onEnable.target = target;
		onEnable.message = "Ping";
		onEnable.useOnEnable = true;
		onEnable.destroyOnSend = false;
		var withArgument = Make<OnStart_SendMessage>();
		withArgument.target = target;
		withArgument.message = "Pong";
		// An argument is sent with the message and shows up as Pong x.
		withArgument.argument = "x";
		var empty = Make<OnStart_SendMessage>();
		empty.target = target;
		Run(0.1f);
		onEnable.gameObject.SetActive(false);
		onEnable.gameObject.SetActive(true);
		// Enabling again sends Ping a second time, because useOnEnable is set and destroyOnSend is
		// off.
		Assert.Equal(new[] { "Ping", "Pong x", "Ping" }, Spy.heard);
		// With no message set, nothing is sent and the component is not removed.
		Assert.True(empty);
	}

	[Fact]
	public void AnimEventRelay_sends_the_events_string_to_its_target()
	{
		var relay = Make<AnimEventRelay>();
		relay.target = Make<Spy>("target").gameObject;
		Run();
		relay.gameObject.SendMessage("MyAnimationEventHandler", new AnimationEvent { stringParameter = "Ping" });
		Assert.Equal(new[] { "Ping" }, Spy.heard);
	}

	[Fact]
	public void RefValue_sends_its_message_only_with_a_target()
	{
		var value = Make<RefValue>();
		value.message = "Ping";
		var target = Make<Spy>("target").gameObject;
		Run();
		// Without a messageTarget the first call sends nothing. Only the call after the target is
		// set is heard.
		value.SendAMessage();
		value.messageTarget = target;
		value.SendAMessage();
		Assert.Equal(new[] { "Ping" }, Spy.heard);
	}

	[Fact]
	public void OnDiscoverDestroy_goes_when_the_room_is_discovered()
	{
		var room = Make<OnDiscoverDestroy>().gameObject;
		Run(0.1f);
		room.SendMessage("SM_RoomDiscovered");
		// The room is still there right after the message. It is gone one frame later.
		Assert.True(room);
		Run(0.02f);
		Assert.False(room);
	}

	[Fact]
	public void Destroy_OnDeath_destroys_the_object_after_its_delay()
	{
		var death = Make<Destroy_OnDeath>();
		death.delay = 0.5f;
		Run();
		death.SM_DoDeathDestroy();
		Run(0.4f);
		// With a delay of 0.5, the object survives at 0.4 seconds and is gone by 0.6.
		Assert.True(death.gameObject);
		Run(0.2f);
		Assert.False(death.gameObject);
	}

	[Fact]
	public void Destroy_OnDeath_only_stops_emission_with_a_particle_system_and_only_deactivates_when_asked()
	{
		var emitting = Make<Destroy_OnDeath>();
		emitting.pSystem = emitting.gameObject.AddComponent<ParticleSystem>();
		var hidden = Make<Destroy_OnDeath>();
		hidden.disableDoNotDestroy = true;
		Run();
		emitting.SM_DoDeathDestroy();
		hidden.SM_DoDeathDestroy();
		Run(0.1f);
		Assert.False(emitting.pSystem.enableEmission);
		// With a particle system, death only stops the emission and leaves the object active.
		Assert.True(emitting.gameObject.activeSelf);
		Assert.True(hidden.gameObject);
		// With disableDoNotDestroy set, the object is deactivated but not destroyed.
		Assert.False(hidden.gameObject.activeSelf);
	}

	[Fact]
	public void OnStart_Disable_disables_its_behaviours_then_the_object_and_itself()
	{
		var disable = Make<OnStart_Disable>();
		var light = Make<Light>("light");
		disable.disableTheseBehaviours.Add(light);
		disable.delay = 0.2f;
		Run(0.2f);
		// Until the 0.2-second delay has passed, the light stays enabled.
		Assert.True(light.enabled);
		Run(0.04f);
		Assert.False(light.enabled);
		Assert.False(disable.gameObject.activeSelf);
		Assert.False(disable);
		// The object is deactivated and the OnStart_Disable component removed, but the GameObject
		// still exists.
		Assert.True(disable.gameObject);
	}

	[Fact]
	public void HackerOverchargeParticleController_goes_when_the_overcharge_ends()
	{
		var effect = Make<HackerOverchargeParticleController>().gameObject;
		Run();
		effect.SendMessage("SM_OverchargeEnded");
		Run(0.02f);
		Assert.False(effect);
	}

	[Fact]
	public void ParticleCleaner_destroys_the_object_after_destroyTime()
	{
		var cleaner = Make<ParticleCleaner>();
		cleaner.destroyTime = 0.5f;
		// destroyTime 0.5 is checked at 0.48 and 0.52 seconds.
		Run(0.48f);
		Assert.True(cleaner.gameObject);
		Run(0.04f);
		Assert.False(cleaner.gameObject);
	}

	[Fact]
	public void ParticleCleaner_draws_its_time_from_timeRange_and_only_deactivates_with_doNotDestroy()
	{
		var ranged = Make<ParticleCleaner>();
		ranged.timeRange = new Vector2(1, 2);
		var pooled = Make<ParticleCleaner>();
		pooled.doNotDestroy = true;
		Run(0.98f);
		// A time drawn from timeRange (1, 2) is at least 1, so the object lasts past 0.98 seconds.
		// It is gone by 2.02.
		Assert.True(ranged.gameObject);
		Assert.True(pooled.gameObject.activeSelf);
		Run(0.04f);
		// The pooled cleaner uses its default time. With doNotDestroy set, it only deactivates its
		// object, which happens between 0.98 and 1.02 seconds.
		Assert.False(pooled.gameObject.activeSelf);
		Assert.True(pooled.gameObject);
		Run(1);
		Assert.False(ranged.gameObject);
	}

	[Fact]
	public void DummyAnimReceiver_receives_every_animation_event()
	{
		var receiver = Make<DummyAnimReceiver>().gameObject;
		Run();
		foreach (var e in new[] { "DeathEvent", "AlertEvent", "CastEvent", "DeployEvent", "PlayAsset", "MoveEvent", "Unblock", "FlinchOneEvent", "FlinchTwoEvent", "BarrageGather", "BarrageShootRight", "BarrageShootLeft", "UnlockComplete", "SpeechBubbleCue", "DoEyeCharge", "DoEyeShieldEffect", "DoShootEffect", "MistSpray", "DoBrush", "DestroyAnim" })
			receiver.SendMessage(e, SendMessageOptions.RequireReceiver);
		// With RequireReceiver, any event name without a handler would log an error, so an empty
		// log shows every name has a receiver.
		Assert.Empty(Debug.log);
		receiver.SendMessage("NoSuchEvent", SendMessageOptions.RequireReceiver);
		Assert.Single(Debug.log);
		// The one error from the unknown event is cleared so later tests start with an empty log.
		Debug.log.Clear();
	}
}
