/*
 * Tests the material, text, UI and animation scripts in a simulated scene. Each test builds
 * objects with Make, Go and the Painted and Label helpers, sets public fields, and advances time
 * with Run. It then checks what the scripts wrote into renderers, texts and animators, or the
 * strings gathered in Spy.heard. Many checks compare a script's own material against the shared
 * one, which must stay unchanged. Run lengths often sit just before and just after a delay or
 * duration, so each test pins down when a change happens.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Materials, text, UI and animation.</summary>
public class InterfaceTests : SceneTest
{
	/// <summary>
	/// Builds a Vector3 and leaves z at 0, because most positions in these tests lie in the x-y
	/// plane.
	/// </summary>
	static Vector3 V(float x, float y, float z = 0) { return new Vector3(x, y, z); }

	/// <summary>A renderer whose shared material holds a main texture.</summary>
	T Painted<T>(string name = "painted") where T : Component
	{
		// The shared material gets a main texture so that scripts which read or offset _MainTex
		// find one.
		var component = Make<T>(name);
		component.gameObject.AddComponent<Renderer>().sharedMaterial = new Material { mainTexture = new Texture2D() };
		return component;
	}

	/// <summary>
	/// Reads the renderer's material rather than sharedMaterial, so the checks see the copy a
	/// script works on.
	/// </summary>
	static Material Own(Component c) { return c.GetComponent<Renderer>().material; }

	Text Label(string name, GameObject parent = null) { return Make<Text>(name, parent); }

	[Fact]
	public void ScrollingUv_offsets_the_textures_it_holds_by_time_and_frees_its_copy()
	{
		// With scrollV at 0.25 and one second of Run, the expected offset is (0.5, 0.25). The v
		// part equals scrollV times one second.
		var scroll = Painted<ScrollingUv>();
		scroll.scrollV = 0.25f;
		scroll.enableScrolling = true;
		var shared = scroll.GetComponent<Renderer>().sharedMaterial;
		// Sporadic scrolling jumps by scrollU_sporadic, so its offset is only checked to differ
		// from a steady (0.5, 0.5).
		var sporadic = Painted<ScrollingUv>("sporadic");
		sporadic.enableScrolling = sporadic.doSporadicScroll = true;
		sporadic.scrollU_sporadic = 1;
		Run(1);
		Assert.Equal(new Vector2(0.5f, 0.25f), scroll.mat.GetTextureOffset("_MainTex"));
		Assert.NotEqual(new Vector2(0.5f, 0.5f), sporadic.mat.GetTextureOffset("_MainTex"));
		Assert.False(scroll.mat.HasProperty("_BumpMap"));
		// The shared material stays at zero, which shows that the scrolling was written to the
		// script's own copy in mat.
		Assert.Equal(Vector2.zero, shared.GetTextureOffset("_MainTex"));
		UnityEngine.Object.Destroy(scroll.gameObject);
		// Destroying the object must also destroy the copied material, so mat reads false after
		// one frame.
		Run(0.02f);
		Assert.False(scroll.mat);
	}

	[Fact]
	public void ScrollingUv_Custom_adds_its_speeds_to_the_named_texture_and_wraps_past_100()
	{
		var scroll = Painted<ScrollingUv_Custom>();
		scroll.textureString = "_Detail";
		scroll.scrollU = 1;
		scroll.scrollV = 60;
		scroll.enableScrolling = true;
		var shared = scroll.GetComponent<Renderer>().sharedMaterial;
		Run(1);
		// After one second, scrollU 1 and scrollV 60 give an offset of about (1, 60) on the
		// texture named by textureString.
		var offset = scroll.scrollMat.GetTextureOffset("_Detail");
		Near(1, offset.x);
		Near(60, offset.y, 0.05f);
		Run(1);
		// In the second second the v offset would reach about 120. Because it passed 100, it is
		// expected near 19.2 instead.
		Near(19.2f, scroll.scrollMat.GetTextureOffset("_Detail").y, 0.05f);
		Assert.Equal(Vector2.zero, shared.GetTextureOffset("_Detail"));
	}

	[Fact]
	public void ScrollingUv_VariableSpeed_scrolls_on_its_own_timer_while_scrollV_climbs()
	{
		// scrollV starts at scrollV_base and climbs toward scrollV_max. The offset builds up on
		// the script's own timer, not on a fixed speed.
		var scroll = Painted<ScrollingUv_VariableSpeed>();
		scroll.scrollV_base = 0;
		scroll.scrollV_max = 1;
		scroll.enableScrolling = true;
		Run(0.5f);
		// After half a second, scrollV has climbed halfway from 0 to 1.
		Near(0.5f, scroll.scrollV);
		var offset = scroll.mat.GetTextureOffset("_MainTex");
		Near(0.25f, offset.x);
		Near(0.245f, offset.y, 0.01f);
		Run(0.6f);
		// After 1.1 seconds in all, scrollV has stopped at scrollV_max, with no overshoot.
		Assert.Equal(1, scroll.scrollV);
	}

	[Fact]
	public void ColorShift_fades_each_listed_material_copy_to_the_colour()
	{
		var shift = Make<ColorShift>();
		// At shiftSpeedMod 2 the fade covers the whole colour range in half a second.
		shift.shiftSpeedMod = 2;
		var white = new Material { color = new Color(1, 1, 1) };
		for (int i = 0; i < 2; i++)
		{
			var renderer = Make<Renderer>("part", shift.gameObject);
			// Both parts share one white material, so the fade must work on each part's copy.
			renderer.sharedMaterial = white;
			shift.gameobjects.Add(renderer.gameObject);
		}
		Run(0.02f);
		shift.ShiftColorTo(new Color(0, 0, 0));
		Run(0.24f);
		// 0.24 seconds at rate 2 moves red from 1 down to 1 - 0.48 = 0.52.
		Assert.All(shift.gameobjects, g => Near(0.52f, Own(g.transform).color.r));
		Run(0.3f);
		// By 0.54 seconds the fade has passed its end, and every copy is exactly black.
		Assert.All(shift.gameobjects, g => Assert.Equal(new Color(0, 0, 0), Own(g.transform).color));
		Assert.Equal(new Color(1, 1, 1), white.color);
	}

	[Fact]
	public void RandomizeTexture_gives_its_own_material_one_of_its_textures_or_nothing()
	{
		var randomize = Painted<RandomizeTexture>();
		// Two textures give the script a pool to choose from. The object named empty gets none, to
		// test that case.
		randomize.textures.AddRange(new[] { new Texture2D(), new Texture2D() });
		var empty = Painted<RandomizeTexture>("empty");
		var shared = empty.GetComponent<Renderer>().sharedMaterial;
		Run(0.02f);
		Assert.Contains(Own(randomize).mainTexture, randomize.textures);
		// With no textures the renderer keeps its shared material, and no copy is made.
		Assert.Same(shared, empty.GetComponent<Renderer>().sharedMaterial);
	}

	static object New(Type type, params (string field, object value)[] fields)
	{
		// Builds an object of a private nested type and sets public fields by name through
		// reflection. GetField returns null for an unknown name, so a misspelt field fails here.
		var made = Activator.CreateInstance(type);
		foreach (var f in fields) type.GetField(f.field).SetValue(made, f.value);
		return made;
	}

	[Fact]
	public void PirateMaterialSelector_applies_its_option_once_and_skips_with_none()
	{
		var selector = Make<PirateMaterialSelector>();
		selector.gameObject.AddComponent<Spy>();
		// applyOnStart is off, so only the explicit Apply calls below change the mesh.
		selector.applyOnStart = false;
		selector.mesh = Make<SkinnedMeshRenderer>("mesh");
		// Five slots, so that slot 4 exists for the texture swap.
		selector.mesh.sharedMaterials = Enumerable.Range(0, 5).Select(i => new Material()).ToArray();
		selector.hideMaterial = new Material { color = new Color(0, 0, 0, 0) };
		selector.altExploreTexture01A = new Texture2D();
		selector.altExploreTexture02A = new Texture2D();
		var texture = new Texture2D();
		var types = typeof(PirateMaterialSelector).GetNestedTypes(BindingFlags.NonPublic);
		// doSwapA makes the option put altExploreTexture01A into slot 0 and altExploreTexture02A
		// into slot 3, as the checks below show.
		var option = New(types.Single(t => t.Name == "PirateOption"), ("doSwapA", true), ("sprite", new Sprite { name = "pirate" }));
		var swaps = (IList)option.GetType().GetField("matSwaps").GetValue(option);
		var swapType = types.Single(t => t.Name == "PirateMatSwap");
		swaps.Add(New(swapType, ("slot", 1), ("hide", true)));
		swaps.Add(New(swapType, ("slot", 4), ("texture", texture)));
		// This swap has no slot set, and the check on slot 0 still expects altExploreTexture01A.
		swaps.Add(New(swapType, ("texture", texture)));
		// options is a private list on the selector, so the test reaches it through reflection.
		var options = (IList)typeof(PirateMaterialSelector).GetField("options", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(selector);
		options.Add(option);
		var none = Make<PirateMaterialSelector>("none");
		none.mesh = selector.mesh;
		Run(0.02f);
		// Index -1 applies nothing and sends no sprite name. The Spy hears only the one name from
		// the selector.
		none.Apply(-1);
		selector.Apply(0);
		// Applying the same option twice must send its sprite name only once.
		selector.Apply(0);
		var mats = selector.mesh.sharedMaterials;
		Assert.Same(selector.altExploreTexture01A, mats[0].mainTexture);
		Assert.Same(selector.altExploreTexture02A, mats[3].mainTexture);
		Assert.Equal(new Color(0, 0, 0, 0), mats[1].color);
		// The hidden slot takes hideMaterial's colour on a separate material, not the hideMaterial
		// object itself.
		Assert.NotSame(selector.hideMaterial, mats[1]);
		Assert.Same(texture, mats[4].mainTexture);
		Assert.Equal(new[] { "pirate" }, Spy.heard);
	}

	[Fact]
	public void VPsyker_BeamScript_draws_a_jittered_line_that_grows_dims_and_fails_away()
	{
		var beam = Make<VPsyker_BeamScript>();
		beam.mySource = Go("source");
		beam.myTarget = Go("target");
		beam.myTarget.transform.position = V(10, 0);
		beam.myLine = Make<LineRenderer>("line");
		beam.myLight = Make<Light>("light");
		beam.myLight.intensity = 5;
		var lost = Make<VPsyker_BeamScript>("lost");
		// The lost beam has no light. Its target is destroyed below, so the beam should remove
		// itself.
		lost.myLine = Make<LineRenderer>("other");
		lost.mySource = Go("origin");
		lost.myTarget = Go("gone");
		Run(0.02f);
		// The line has ten points. The last point sits on the target at (10, 0).
		Assert.Equal(V(10, 0), beam.myLine.GetPosition(9));
		// The middle point is near x 5 but jittered, so only a range is checked on each axis.
		Assert.InRange(beam.myLine.GetPosition(5).x, 5, 6);
		Assert.InRange(beam.myLine.GetPosition(5).y, 0, 1);
		// After one frame the width is 0.02 and grows from there.
		Near(0.02f, beam.myLine.startWidth);
		UnityEngine.Object.Destroy(lost.myTarget);
		Run(0.44f);
		// By about 0.46 seconds the end width has grown to about 0.2. The texture offset has also
		// scrolled past 0.4.
		Near(0.2f, beam.myLine.endWidth, 0.02f);
		Assert.True(Own(beam.myLine).GetTextureOffset("_MainTex").x > 0.4f);
		// The light keeps its intensity of 5 at first and only dims in the next 0.1 seconds, as
		// the next checks show.
		Assert.Equal(5, beam.myLight.intensity);
		Assert.False(lost);
		Run(0.1f);
		Assert.InRange(beam.myLight.intensity, 3.5f, 4.9f);
		// Setting fail makes the beam remove itself within half a second.
		beam.fail = true;
		Run(0.5f);
		Assert.False(beam);
	}

	[Fact]
	public void VPsyker_TorrentScript_grows_to_its_size_and_dims_only_when_failing()
	{
		var torrent = Make<VPsyker_TorrentScript>();
		torrent.mySource = Go("source");
		torrent.myTarget = Go("target");
		torrent.myLine = Make<LineRenderer>("line");
		torrent.myLight = Make<Light>("light");
		Run(1);
		// After one second the torrent has grown to a width of about 0.3.
		Near(0.3f, torrent.myLine.startWidth, 0.01f);
		// The light is not dimmed while the torrent is not failing.
		Assert.Equal(1, torrent.myLight.intensity);
		torrent.fail = true;
		Run(0.1f);
		// 0.1 seconds after fail the light has fallen from 1 to about 0.5.
		Near(0.5f, torrent.myLight.intensity, 0.01f);
		Run(0.3f);
		Assert.False(torrent);
	}

	[Fact]
	public void ambientChange_eases_the_ambient_to_the_room_colour_and_swaps_the_skybox()
	{
		var grey = new Color(0.5f, 0.5f, 0.5f);
		// The ambient starts black, so the easing runs from 0 to 1 on each channel.
		RenderSettings.ambientLight = new Color(0, 0, 0);
		var change = Make<ambientChange>();
		change.roomColor = new Color(1, 1, 1);
		change.duration = 1;
		change.roomSkybox = new Material();
		change.window = Make<Renderer>("window").gameObject;
		Run(0.02f);
		// ambientUpdate starts the ease and sets the skybox at once, before any time passes.
		change.ambientUpdate();
		Assert.Same(change.roomSkybox, RenderSettings.skybox);
		Run(0.24f);
		// At 0.24 of a one-second duration, red lies between 0.1 and 0.2.
		Assert.InRange(RenderSettings.ambientLight.r, 0.1f, 0.2f);
		Run(0.9f);
		Near(1, RenderSettings.ambientLight.g);
		// The window's material copy has its _Cutoff raised past 0.95 once the ease ends.
		Assert.True(Own(change.window.transform).GetFloat("_Cutoff") > 0.95f);
		RenderSettings.ambientLight = grey;
		var map = Make<ambientChange>("map");
		// With useMapColor on, the script takes the current ambient as its roomColor at start.
		map.useMapColor = true;
		Run(0.02f);
		Assert.Equal(grey, map.roomColor);
	}

	[Fact]
	public void AutoTyper_types_its_word_letter_by_letter_adds_the_extra_text_and_enables()
	{
		var typer = Make<AutoTyper>();
		typer.textBox = Label("text");
		typer.word = "abc";
		// A start delay of 0.1 and 0.1 between letters make the typing times easy to check.
		typer.startDelay = typer.letterPause = 0.1f;
		typer.endExtraDelay = 0.2f;
		typer.endExtraText = "!";
		typer.enableWhenComplete = new[] { Go("done", typer.gameObject) };
		typer.enableWhenComplete[0].SetActive(false);
		var insta = Make<AutoTyper>("insta");
		insta.textBox = Label("other");
		insta.textBox.text = "xy";
		// With useWordsInText and instaShow on, the text already in the box stays as it is, and
		// the completion objects are shown at once.
		insta.useWordsInText = insta.instaShow = true;
		insta.enableWhenComplete = new[] { Go("shown", insta.gameObject) };
		insta.enableWhenComplete[0].SetActive(false);
		Run(0.1f);
		// At 0.1 seconds the start delay has only just run out, so nothing has been typed yet.
		Assert.Equal("", typer.textBox.text);
		Assert.Equal("xy", insta.textBox.text);
		Assert.True(insta.enableWhenComplete[0].activeSelf);
		Run(0.14f);
		// At 0.24 seconds two letters have appeared.
		Assert.Equal("ab", typer.textBox.text);
		Run(0.3f);
		Assert.Equal("abc", typer.textBox.text);
		// All of the word is typed, but the extra text and the enabling wait for endExtraDelay.
		Assert.False(typer.enableWhenComplete[0].activeSelf);
		Run(0.1f);
		Assert.Equal("abc!", typer.textBox.text);
		// 0.2 seconds after the last letter, the extra text is added and the completion object is
		// switched on.
		Assert.True(typer.enableWhenComplete[0].activeSelf);
	}

	[Fact]
	public void AutoTyper_hacking_types_on_request_boops_the_core_and_blinks_until_stopped()
	{
		var typer = Make<AutoTyper>();
		typer.textBox = Label("text");
		typer.isHacking = true;
		typer.startDelay = 0;
		typer.letterPause = 0.1f;
		// The object named Core receives a message for each letter typed.
		Make<Spy>("Core");
		Run(0.02f);
		// The hacking typer starts only on this message. It types the first letter at once.
		typer.gameObject.SendMessage("DoHackingTyper", "hi");
		Assert.Equal("h", typer.textBox.text);
		Run(0.1f);
		Assert.Equal("hi", typer.textBox.text);
		// Two letters give two SM_Boop messages.
		Assert.Equal(new[] { "SM_Boop", "SM_Boop" }, Spy.heard);
		Run(0.32f);
		// Once typing ends, an underscore cursor blinks on and then off in the next checks.
		Assert.Equal("hi_", typer.textBox.text);
		Run(0.22f);
		Assert.Equal("hi", typer.textBox.text);
		Run(0.2f);
		// Stop freezes the blinking. The text stays as it was at that moment.
		typer.Stop();
		var shown = typer.textBox.text;
		Run(0.4f);
		Assert.Equal(shown, typer.textBox.text);
		typer.Clear();
		Assert.Equal("", typer.textBox.text);
		// Clear empties the box and also deactivates the typer's object.
		Assert.False(typer.gameObject.activeSelf);
	}

	[Fact]
	public void CreditsRoll_shows_its_lines_waits_then_scrolls_chains_and_hides()
	{
		var roll = Make<CreditsRoll>();
		roll.creditsText = Label("credits", roll.gameObject);
		((RectTransform)roll.creditsText.transform).rect = new Rect { height = 600 };
		// Three lines fit under lineMax 10. Each line is written with a newline after it.
		roll.credits = new TextAsset("a\nb\nc");
		roll.lineMax = 10;
		roll.isFirst = true;
		roll.startDelay = 0.5f;
		roll.scrollMe = 1000;
		roll.daisyChain = Go("next", Go("screen"));
		roll.daisyChain.SetActive(false);
		Run(0.5f);
		Assert.Equal("a\nb\nc\n", roll.creditsText.text);
		// During the 0.5-second start delay the text is shown but not moved.
		Assert.Equal(0, roll.transform.localPosition.y);
		Run(0.14f);
		// 0.14 seconds into the scroll the roll has risen by 120. The daisyChain object is already
		// active by then.
		Near(120, roll.transform.localPosition.y);
		Assert.True(roll.daisyChain.activeSelf);
		Assert.True(roll.gameObject.activeSelf);
		Run(1);
		// After another second the roll has deactivated itself.
		Assert.False(roll.gameObject.activeSelf);
	}

	[Fact]
	public void Lexicon_shows_its_default_then_an_items_entry_and_its_image()
	{
		var lexicon = Make<Lexicon>();
		var root = lexicon.gameObject;
		lexicon.subjectTitle = Label("title", root);
		lexicon.quote = Label("quote", root);
		lexicon.signature = Label("signature", root);
		lexicon.detailText = Label("detail", root);
		lexicon.detailImage = Make<Image>("image", root);
		lexicon.subjects.Add(Go("subject", root));
		lexicon.defaultDisplay = Make<LexiconItem>("default", root);
		lexicon.defaultDisplay.subjectTitle = "Default";
		var item = Make<LexiconItem>("item", Go("list", root));
		item.subjectTitle = "Title";
		item.quote = "Q";
		item.signature = "S";
		// <BRK> in the item's detail text is turned into a newline on display.
		item.detailText = "a<BRK>b";
		item.detailSprite = new Sprite();
		Run();
		Assert.Equal("Default", lexicon.subjectTitle.text);
		// The default display has no sprite, so the detail image stays hidden.
		Assert.False(lexicon.detailImage.gameObject.activeSelf);
		item.Apply();
		Assert.Equal(new[] { "Title", "Q", "S", "a\nb" }, new[] { lexicon.subjectTitle.text, lexicon.quote.text, lexicon.signature.text, lexicon.detailText.text });
		// Applying an item with a sprite shows the image with that sprite.
		Assert.Same(item.detailSprite, lexicon.detailImage.sprite);
		Assert.True(lexicon.detailImage.gameObject.activeSelf);
		// HideAllSubjects and CloseLexicon deactivate the subjects and the Lexicon's root.
		lexicon.HideAllSubjects();
		Assert.False(lexicon.subjects[0].activeSelf);
		lexicon.CloseLexicon();
		Assert.False(root.activeSelf);
	}

	[Fact]
	public void SimpleTooltip_shows_at_the_source_with_its_tip_and_hides_when_the_source_goes()
	{
		var tooltip = Make<SimpleTooltip>();
		tooltip.content = Go("content", tooltip.gameObject);
		tooltip.title = Label("title", tooltip.gameObject);
		tooltip.description = Label("description", tooltip.gameObject);
		var source = Make<ShowSimpleTooltip>("source");
		source.title = "T";
		source.tip = "a<BRK>b";
		// The tooltip is placed at obj's position plus offset: (2, 0) + (0, 1) = (2, 1).
		source.offset = V(0, 1);
		source.obj = Go("obj");
		source.obj.transform.position = V(2, 0);
		Run(0.02f);
		// The tooltip stays hidden until a source calls Show.
		Assert.False(tooltip.content.activeSelf);
		source.Show();
		Near(V(2, 1), tooltip.transform.position);
		Assert.Equal("a\nb", tooltip.description.text);
		Assert.True(tooltip.content.activeSelf && tooltip.title.gameObject.activeSelf && tooltip.description.gameObject.activeSelf);
		source.gameObject.SetActive(false);
		// Deactivating the source hides the tooltip and empties both texts.
		Assert.False(tooltip.content.activeSelf || tooltip.title.gameObject.activeSelf);
		Assert.Equal("", tooltip.title.text + tooltip.description.text);
		source.tip = "";
		source.Show();
		Assert.Equal("T", tooltip.title.text);
		// An empty tip keeps the title but hides the description object.
		Assert.False(tooltip.description.gameObject.activeSelf);
		tooltip.Button_Hide();
		Assert.False(tooltip.content.activeSelf);
	}

	[Fact]
	public void OnEnable_SetText_sets_a_random_entry_on_enable_and_an_override_once()
	{
		var set = Make<OnEnable_SetText>();
		set.textBox = Label("text");
		set.prefix = "<";
		set.append = ">";
		set.strings.Add("x");
		// This OnEnable_SetText has no textBox. It writes to the Text on its own object, without
		// prefix or append.
		var own = Make<Text>("own");
		own.gameObject.AddComponent<OnEnable_SetText>().strings.Add("y");
		Run();
		// The only entry x comes out wrapped in the prefix and append.
		Assert.Equal("<x>", set.textBox.text);
		Assert.Equal("y", own.text);
		set.SetOverride("o");
		// The override is written as it is, with no prefix or append.
		Assert.Equal("o", set.textBox.text);
		set.gameObject.SetActive(false);
		set.gameObject.SetActive(true);
		// Enabling again sets a random entry, so the override holds only once.
		Assert.Equal("<x>", set.textBox.text);
	}

	[Fact]
	public void ButtonDelay_holds_the_button_after_waking_and_on_regained_focus()
	{
		var button = Make<Button>();
		button.gameObject.AddComponent<ButtonDelay>();
		// At 0.48 seconds the button is still held. By 0.52 seconds it is released, so the hold
		// lasts about half a second.
		Run(0.48f);
		Assert.False(button.interactable);
		Run(0.04f);
		Assert.True(button.interactable);
		Scene.SendFocus(false);
		// Losing focus changes nothing. Getting focus back holds the button for another half
		// second.
		Assert.True(button.interactable);
		Scene.SendFocus(true);
		Assert.False(button.interactable);
		Run(0.52f);
		Assert.True(button.interactable);
	}

	[Fact]
	public void PassPhrase_joins_a_word_of_each_list_and_excludes_words_on_request()
	{
		var phrase = Make<PassPhrase>();
		phrase.wordOne = new[] { "Red", "Blue" };
		phrase.wordTwo = new[] { "Fox" };
		phrase.wordThree = new[] { "Run" };
		Run();
		var said = PassPhrase.GenPassPhrase();
		// The second and third lists have one word each, so the phrase always ends with FoxRun.
		Assert.EndsWith("FoxRun", said);
		Assert.Equal(said, PassPhrase.GetWord(1) + PassPhrase.GetWord(2) + PassPhrase.GetWord(3));
		// An index outside 1 to 3 returns an empty string and logs one message.
		Assert.Equal("", PassPhrase.GetWord(4));
		Assert.Contains("could not find word to match index of 4", Debug.log.Single());
		// With Red excluded, Blue is the only word left in the first list.
		Assert.Equal("Blue", PassPhrase.GetWordExcluding(1, new UnityScript.Lang.Array("Red")));
	}

	[Fact]
	public void AchievementControl_awards_boss_kills_and_wins_by_difficulty_a_frame_apart()
	{
		var control = Make<AchievementControl>();
		control.gameObject.AddComponent<Spy>();
		Run();
		// Killing a boss at difficulty 2 gives only the base EPIC achievement.
		control.CheckBossKill(1, 2);
		Run(0.02f);
		Assert.Equal(new[] { "ACH_KILL_1_BOSS_EPIC" }, Spy.heard);
		Run(0.06f);
		control.CheckBossKill(1, 0);
		control.StartCoroutine(AchievementControl.WinGame(1, true));
		control.StartCoroutine(AchievementControl.WinGame(0, false));
		Run(0.2f);
		// The boss kill and the two WinGame coroutines each send one message per frame, so their
		// messages interleave in this order. Difficulty 0 gives all three boss-kill steps. An
		// ironmode win also gives the standard win.
		Assert.Equal(new[] { "ACH_KILL_1_BOSS_EPIC", "ACH_KILL_1_BOSS_EPIC_CHALLENGE", "ACH_KILL_1_BOSS_EPIC_HARDCORE", "ACH_WIN_GAME_STANDARD", "ACH_WIN_GAME_STANDARD", "ACH_KILL_1_BOSS_EPIC", "ACH_WIN_IRONMODE_STANDARD", "ACH_WIN_GAME_CHALLENGE", "ACH_WIN_IRONMODE_CHALLENGE" }, Spy.heard);
	}

	[Fact]
	public void AchievementControl_sends_each_progress_message()
	{
		Make<AchievementControl>().gameObject.AddComponent<Spy>();
		Run();
		AchievementControl.AddMissionWin();
		AchievementControl.AddCredits(5);
		AchievementControl.AddLore();
		AchievementControl.AddDossier();
		AchievementControl.AddBossKill();
		AchievementControl.StoleHighValueItem();
		AchievementControl.SetAlliedCount(2);
		AchievementControl.SetWantedCount(3);
		AchievementControl.BoozeConsumed();
		// Each static call sends one message. A count is sent after a space, as in ACH_AddCredits
		// 5.
		Assert.Equal(new[] { "ACH_AddMissionWin", "ACH_AddCredits 5", "ACH_AddLore", "ACH_AddDossier", "ACH_AddBossKill", "ACH_StoleHighValueItem", "ACH_SetAlliedCount 2", "ACH_SetWantedCount 3", "ACH_BoozeConsumed" }, Spy.heard);
	}

	[Fact]
	public void AnimationTimeRandomizer_offsets_the_animator_speed_unless_idleOnly()
	{
		var random = Make<AnimationTimeRandomizer>();
		// A speed offset between -0.5 and 0.5 keeps the animator speed in 0.5 to 1.5.
		random.minDecrease = -0.5f;
		random.minIncrease = 0.5f;
		var anim = random.gameObject.AddComponent<Animator>();
		var idle = Make<AnimationTimeRandomizer>("idle");
		idle.idleOnly = true;
		var still = idle.gameObject.AddComponent<Animator>();
		Run(0.02f);
		Assert.InRange(anim.speed, 0.5f, 1.5f);
		Assert.NotEqual(1, anim.speed);
		// With idleOnly set, this animator keeps the default speed of 1.
		Assert.Equal(1, still.speed);
	}

	[Fact]
	public void NinjaFlurryController_plays_random_and_special_poses()
	{
		var flurry = Make<NinjaFlurryController>();
		var anim = flurry.gameObject.AddComponent<Animator>();
		flurry.poses = new[] { "a", "b" };
		flurry.specialPoses = new[] { "s0", "s1" };
		Run();
		// Ten random picks from two poses are expected to hit both poses. Sorting makes the check
		// ignore their order.
		var played = Enumerable.Range(0, 10).Select(i => { flurry.DoRandomPose(); return anim.state; }).Distinct().OrderBy(s => s);
		Assert.Equal(flurry.poses, played);
		flurry.DoSpecialPose(1);
		// A special pose is picked by index, so index 1 plays s1.
		Assert.Equal("s1", anim.state);
	}

	[Fact]
	public void Poke_plays_at_its_max_then_counts_again_and_removes_itself_when_asked()
	{
		var poke = Make<Poke>();
		poke.pokeMax = 2;
		poke.anim = poke.gameObject.AddComponent<Animator>();
		poke.playAnim = "Ouch";
		var kept = Make<Poke>("kept");
		kept.pokeMax = 1;
		kept.anim = poke.anim;
		kept.destroyAfterTrigger = false;
		Run();
		poke.AddPoke();
		// One poke is below pokeMax 2, so nothing plays yet.
		Assert.Null(poke.anim.state);
		poke.AddPoke();
		Assert.Equal("Ouch", poke.anim.state);
		// Reaching the maximum plays the animation and sets the count back to 0.
		Assert.Equal(0, poke.poke);
		kept.AddPoke();
		Run(0.02f);
		// The default Poke removes itself after it triggers. The one with destroyAfterTrigger off
		// stays.
		Assert.False(poke);
		Assert.True(kept);
	}

	[Fact]
	public void IntroCinematicController_plays_on_space_cues_its_parts_and_resets_on_the_next_space()
	{
		var intro = Make<IntroCinematicController>();
		intro.cineCam = Make<Camera>("camera").gameObject;
		intro.cineCam.transform.position = V(0, 0, -9);
		intro.camYrotation = 1;
		intro.engine1 = Make<ParticleSystem>("engine1");
		intro.engine2 = Make<ParticleSystem>("engine2");
		intro.contrail1 = Make<ParticleSystem>("contrail1");
		intro.contrail2 = Make<ParticleSystem>("contrail2");
		intro.playerShipAnimator = Make<Animator>("ship");
		intro.animationControl = Make<Animator>("control");
		intro.shaker = Make<CameraShakeOnMessage>("shaker");
		intro.shaker.ShakeIntensity = 0.1f;
		intro.shaker.ShakeDuration = 0.2f;
		Run(0.1f);
		// Nothing is triggered until space is pressed.
		Assert.Empty(intro.animationControl.triggers);
		Scene.PressKey("space");
		Run(0.02f);
		Assert.Equal(new[] { "triggered" }, intro.animationControl.triggers);
		// One frame after space, the camera has moved 0.01 along z and turned by camYrotation
		// degrees.
		Near(V(0, 0, -8.99f), intro.cineCam.transform.position, 0.001f);
		Assert.Equal(1, intro.cineCam.transform.localEulerAngles.y);
		Run(0.96f);
		// Near one second in, the contrails are still off and the engines are at a start size of
		// 0.1.
		Assert.False(intro.contrail1.enableEmission);
		Assert.Equal(0.1f, intro.engine1.startSize);
		Run(0.5f);
		Assert.True(intro.contrail1.enableEmission && intro.contrail2.enableEmission);
		var peak = intro.engine2.startSize;
		// By 1.5 seconds the contrails are on and the engines have flared past 0.3. After that
		// they shrink again.
		Assert.True(peak > 0.3f);
		Run(0.2f);
		Assert.True(intro.engine2.startSize < peak && intro.contrail1.startSize < 0.5f);
		Run(0.6f);
		// The shaker has moved the camera sideways by 2.3 seconds.
		Assert.NotEqual(0, intro.cineCam.transform.position.x);
		Assert.Empty(intro.playerShipAnimator.triggers);
		Run(4.8f);
		// The ship's trigger fires only late, somewhere between 2.3 and 7.1 seconds.
		Assert.Equal(new[] { "triggered" }, intro.playerShipAnimator.triggers);
		intro.gameObject.SendMessage("SM_EndOfAnim");
		// After SM_EndOfAnim, the next space resets the camera, the ship state and the contrails.
		// It does not trigger the animation again.
		Scene.PressKey("space");
		Run(0.04f);
		Assert.Equal(V(0, 0, -9), intro.cineCam.transform.position);
		Assert.Equal("Waiting", intro.playerShipAnimator.state);
		Assert.False(intro.contrail1.enableEmission);
		Assert.Single(intro.animationControl.triggers);
	}
}
