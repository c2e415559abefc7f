/*
 * Plays both scenes through Program.Step as the console would and checks printed lines, component
 * fields and positions. Every test first builds a scene with Scenes.Game or Scenes.Sign, which
 * reset the static engine, so no state carries over between tests run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	// Plays the lines as Main does and returns what was printed.
	static string Play (params string[] lines) {
		var output = new StringWriter();
		// Each Play sets a new writer, so its return holds only what its own lines printed.
		Console.SetOut(output);
		foreach (var line in lines) Program.Step(line);
		return output.ToString();
	}

	/// <summary>
	/// When the name is missing, Find returns null and Get or Where throws, failing the test.
	/// </summary>
	static T Get<T> (string name) where T : Component => Program.Find(name).GetComponent<T>();
	static Vector3 Where (string name) => Program.Find(name).transform.position;
	static bool Gone (string name) => !Engine.objects.Exists(o => o.name == name);
	/// <summary>
	/// Five seconds is 300 frames, past the intro's IntroFinish event at 4 s; the first test checks
	/// that control is back by then.
	/// </summary>
	const string PastIntro = "for 5";

	[Fact]
	public void IntroHoldsControlThenGivesItBackWithRain () {
		Scenes.Game();
		// Escape during the intro must not pause the game.
		Play("for 1", "escape");
		Assert.False(Get<CharacterMotorC>("Player").canControl);
		Assert.False(Get<CrouchnUI>("Player").pause);
		// The empty line releases escape; by then the clock is at 1 s and two frames, so "for 3.5"
		// takes it past the 4 s event.
		Assert.Contains("[sound] where did I leave the lantern", Play("", "for 3.5"));
		Assert.True(Get<CharacterMotorC>("Player").canControl);
		Assert.True(Get<CrouchnUI>("Player").canPause);
		Assert.True(Program.Find("Rain").activeSelf);
		var rain = Get<AudioSource>("RainAudio");
		float before = rain.volume;
		Play("for 1");
		Assert.True(rain.volume > before);
		Play("for 5");
		Assert.Equal(0.308f, rain.volume);
		Assert.True(Gone("Intro"));
	}

	[Fact]
	public void ScreenFadesInThenOutAtTheTrigger () {
		Scenes.Game();
		Play("for 0.5");
		Assert.InRange(Engine.cover.Value, 0.1f, 0.9f);
		Play("for 1");
		Assert.Equal(0, Engine.cover);
		Assert.Contains("bliggity", Play("at FadeTrigger", "for 2"));
		Assert.Equal(1, Engine.cover);
	}

	[Fact]
	public void WalkingRunningCrouchingAndFootsteps () {
		Scenes.Game();
		Play("", "w for 1");
		// Held during the intro, W moves nothing.
		Assert.Equal(0, Where("Player").z);
		Play(PastIntro, "w for 1");
		// Past the intro, one second of W is 60 frames of 1/60 s at walkSpeed 3, so z is 3,
		// checked to one decimal place.
		Assert.Equal(3, Where("Player").z, 1);
		var bools = Get<Animator>("Camera").bools;
		Assert.True(bools["isWalking"]);
		Play("shift w");
		Assert.True(bools["isRunning"] && !bools["isWalking"]);
		Play("c");
		Assert.True(bools["isCrouching"] && !bools["isRunning"]);
		Play("");
		Assert.True(bools["standingUp"] && !bools["isCrouching"]);
		Play("for 1");
		Assert.False(bools["standingUp"]);
		// Each line stands the player on one ground piece with space held for a frame, and the
		// three step sounds must print in that order.
		var steps = Play("at Grass space", "at Porch space", "at Road space").Split('\n');
		Assert.StartsWith("[sound] grass step", steps[0]);
		Assert.StartsWith("[sound] wood step", steps[1]);
		Assert.StartsWith("[sound] concrete step", steps[2]);
	}

	[Fact]
	public void PauseMenuStopsTheWorldAndItsButtonsWork () {
		Scenes.Game();
		// Escape after the intro pauses: time stops, sound pauses, the cursor is freed and both
		// mouse looks switch off.
		Play(PastIntro, "escape");
		Assert.True(Program.Find("PauseMenu").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.False(Screen.lockCursor);
		Assert.False(Get<SmoothMouseLook>("Player").enabled || Get<SmoothMouseLook>("Camera").enabled);
		Assert.Contains("[sound] menu", Play("click Options"));
		Assert.True(Program.Find("OptionsMenu").activeSelf);
		Play("", "escape");
		Assert.False(Program.Find("PauseMenu").activeSelf || Program.Find("OptionsMenu").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Play("", "escape", "click Resume");
		Assert.False(Get<CrouchnUI>("Player").pause || AudioListener.pause);
		Assert.True(Get<SmoothMouseLook>("Player").enabled && Screen.lockCursor);
		Play("", "escape");
		Assert.False(Program.Step("click Quit"));
	}

	[Fact]
	public void LanternIsTakenAndLifted () {
		Scenes.Game();
		// The lantern is taken by holding e while hovering over it; the empty line that follows
		// releases e.
		var output = Play(PastIntro, "over LanternPickup e", "");
		Assert.Contains("[sound] lantern chime", output);
		Assert.Contains("[label] Lift your burdens, with right click.", output);
		Assert.True(Get<lanternControl>("Lantern").enabled && Get<BoxCollider>("Lantern").enabled && Get<Light>("LanternLight").enabled);
		Assert.Equal(2, Get<Light>("Bulb").range);
		// mouse1 is the right button: held for a second, the bulb's range is 4.6, and a second
		// after release it is 2 again.
		Play("", "mouse1 for 1");
		Assert.Equal(4.6f, Get<Light>("Bulb").range);
		Play("for 1");
		Assert.Equal(2, Get<Light>("Bulb").range);
		Assert.Equal(-530, Where("LanternUI").y);
	}

	[Fact]
	public void LanternGatesTheWorld () {
		Scenes.Game();
		// Without the lantern, entering Whisper plays nothing yet still removes it; the fresh
		// scene below shows it whispers once the lantern is held.
		Assert.DoesNotContain("whisper", Play(PastIntro, "at Whisper"));
		Assert.True(Gone("Whisper"));
		Assert.False(Get<MeshRenderer>("Ghost").enabled);
		Play("over LanternPickup e", "");
		Assert.True(Get<MeshRenderer>("Ghost").enabled && Get<ParticleSystem>("Ghost").isPlaying);
		Assert.True(Gone("Shadow"));
		Assert.True(Get<Door>("FrontDoor").isLocked);

		Scenes.Game();
		Assert.Contains("[sound] whisper", Play(PastIntro, "over LanternPickup e", "at Whisper"));
	}

	[Fact]
	public void KeyOpensTheLockedDoor () {
		Scenes.Game();
		// With the lantern taken, the front door rattles and the player stays at z 0; with the key
		// it moves the player to Hallway, and in a fresh scene without the lantern it opens at
		// once.
		Assert.Contains("[sound] FrontDoor rattle", Play(PastIntro, "over LanternPickup e", "", "over FrontDoor e"));
		Assert.Equal(0, Where("Player").z);
		Play("over Key e", "", "over FrontDoor e");
		Assert.Equal(Where("Hallway"), Where("Player"));
		Assert.True(Program.Find("Interior").activeSelf);
		Assert.Contains("[sound] ShedDoor rattle", Play("at Grass", "over ShedDoor e", "", "over Window e"));
		Assert.Equal(0, Where("Player").z);

		Scenes.Game();
		Play(PastIntro, "over FrontDoor e");
		Assert.Equal(Where("Hallway"), Where("Player"));
	}

	[Fact]
	public void WheelAndJackArePickedOnce () {
		Scenes.Game();
		Assert.Contains("[sound] wheel taken", Play("over Wheel e"));
		Assert.DoesNotContain("[sound]", Play("", "over Wheel e"));
		Assert.False(Get<MeshRenderer>("Wheel").enabled || Get<MeshCollider>("Wheel").enabled);
		Assert.Contains("[sound] jack taken", Play("", "over CarJack e"));
		Assert.True(Get<worldControl>("GM").wheelGot && Get<worldControl>("GM").carJackGot);
	}

	[Fact]
	public void CarNamesWhatIsMissingThenRollsTheCredits () {
		Scenes.Game();
		Assert.Contains("[sound] need a wheel and a jack", Play("over Car e"));
		Assert.Contains("[sound] need a jack", Play("", "over Wheel e", "", "over Car e"));
		Play("", "over CarJack e", "", "over Car e");
		Assert.Equal(Where("CreditsSpot"), Where("Player"));
		Assert.True(Get<worldControl>("GM").rollCredits);
		Assert.True(Gone("Car"));

		Scenes.Game();
		Assert.Contains("[sound] need a wheel", Play("over CarJack e", "", "over Car e"));
	}

	[Fact]
	public void CreditsRollFadeTheMusicAndShowTheStars () {
		Scenes.Game();
		Play("over Wheel e", "", "over CarJack e", "");
		Assert.False(Get<MeshRenderer>("Stars").enabled);
		Play("over Car e", "");
		Assert.True(Get<Animator>("Credits").enabled);
		Assert.True(Gone("HUD") && Gone("LanternPickup"));
		Assert.True(Get<MeshRenderer>("Stars").enabled && Get<SphereCollider>("Stars").enabled);
		var music = Get<AudioSource>("Music");
		// Four seconds is past MusicFade at 3 s on the Credits clock, so the music is partway
		// down; three more pass FinishFade at 6 s.
		Play("for 4");
		Assert.InRange(music.volume, 0.01f, 0.99f);
		Play("for 3");
		Assert.Equal(0, music.volume);
		Assert.True(Gone("Credits"));
	}

	[Fact]
	public void ThunderPlaysOnce () {
		Scenes.Game();
		Assert.Contains("[sound] thunder", Play("at Thunder"));
		Assert.DoesNotContain("thunder", Play("at Grass", "at Thunder"));
	}

	[Fact]
	public void BoundaryMovesThePlayerBackAlongItsFacing () {
		Scenes.Game();
		Play(PastIntro, "turn 90 for 1");
		var output = Play("at Boundary");
		Assert.Equal(-23, Where("Player").x, 1);
		Assert.Contains(Get<Boundries>("Boundary").chatty, line => output.Contains("[label] " + line));
	}

	[Fact]
	public void RainKeepsItsRotationWhileThePlayerTurns () {
		Scenes.Game();
		Play(PastIntro, "turn 90 for 1");
		// turn 90 gives mouseX 90 in the first frame; easing by 10/60 a frame leaves about
		// (5/6)^60 of the gap, so yaw is near 90 and the rotation's y is sin 45° ≈ 0.71, while
		// Rain stays at identity.
		Assert.Equal(0.71, Program.Find("Player").transform.rotation.y, 2);
		Assert.Equal(1, Program.Find("Rain").transform.rotation.w, 3);
	}

	[Fact]
	public void RoadGetsACopyOfTheAlphaMaterialWithTheMarkersOpacity () {
		Scenes.Game();
		Play("");
		var material = Get<MeshRenderer>("RoadSurface").sharedMaterial;
		// The name ends in "(Clone)" because Instantiate appends it to the copied material.
		Assert.Equal("surfaceAlphaMaterial(Clone)", material.name);
		Assert.Equal(0.5f, material.color.a);

		Scenes.Game();
		Get<RoadObject>("Road").materialType = MaterialType.None;
		Play("");
		Assert.Equal("surfaceMaterial(Clone)", Get<MeshRenderer>("RoadSurface").sharedMaterial.name);
	}

	[Fact]
	public void SignOpensAndClosesAndTheCameraAnswersTheMouse () {
		Scenes.Sign();
		var sign = Get<SignAnimationController>("Sign");
		Play("space", "for 1");
		Assert.Equal(1, sign.currentPhase);
		Assert.All(sign.materials, m => Assert.Equal(1, m.floats["_Phase"]));
		Play("space", "for 1");
		Assert.Equal(0, sign.materials[1].floats["_Phase"]);
		// These settings also make each later "for 1" run 240 frames of 1/240 s.
		Assert.Equal(240, Application.targetFrameRate);
		Assert.Equal(0, QualitySettings.vSyncCount);
		Play("mouse0");
		Assert.Equal(0.4f, Time.timeScale);
		Play("mouse1 for 1");
		Assert.Equal(30, Camera.main.fieldOfView, 0);
		Assert.False(Program.Step("escape"));
	}
}
