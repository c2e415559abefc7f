// The host's part: each scene's objects built in code, with the fields that the scripts' comments and
// names imply, as the scene files would hold them.
using System.Linq;
using UnityEngine;

/// <summary>
/// Game and Sign each start with Engine.Reset and build every object anew, so calling either again,
/// as each test does, gives a fresh scene.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects; the position is local, so a
	/// child made at 0, 0, 0 sits exactly on its parent.
	/// </summary>
	static GameObject Make (string name, float x, float y, float z, Transform parent = null, string tag = "Untagged") {
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Each call makes new clips that hold only a name, and a played clip prints that name, which
	/// is what the tests match.
	/// </summary>
	static AudioClip[] Clips (params string[] names) => names.Select(n => new AudioClip { name = n }).ToArray();

	static AudioSource Sound (GameObject o, string clip = null) {
		var source = o.AddComponent<AudioSource>();
		if (clip != null) source.clip = Clips(clip)[0];
		return source;
	}

	/// <summary>
	/// Sizes are full widths in world units: the Grass box of 100 by 0.2 by 100 around the origin
	/// spans y from -0.1 to 0.1.
	/// </summary>
	static T Collider<T> (GameObject o, bool isTrigger = false, float width = 1, float height = 1, float depth = 1) where T : Collider, new() {
		var c = o.AddComponent<T>();
		c.isTrigger = isTrigger;
		c.size = new Vector3(width, height, depth);
		return c;
	}

	static Animator Events (GameObject o, params (float time, string message)[] events) {
		var animator = o.AddComponent<Animator>();
		foreach (var e in events) animator.events.Add(e.time, e.message);
		return animator;
	}

	public static void Game () {
		Engine.Reset();
		var gm = Make("GM", 0, 0, 0);
		var world = gm.AddComponent<worldControl>();
		gm.AddComponent<Fade>().fadOutTexture = new Texture2D { name = "black" };
		// Each ground piece has its own tag and flat box; the footstep test stands on Grass, Porch
		// and Road and expects the grass, wood and concrete clips set on CamAnimation below.
		Collider<BoxCollider>(Make("Grass", 0, 0, 0, null, "Terrain"), false, 100, 0.2f, 100);
		Collider<BoxCollider>(Make("Porch", 0, 0.1f, 10, null, "Wood"), false, 6, 0.2f, 6);
		var road = Make("Road", 0, 0.1f, -20, null, "Concrete");
		Collider<BoxCollider>(road, false, 6, 0.2f, 20);
		var roadObject = road.AddComponent<RoadObject>();
		roadObject.materialType = MaterialType.Alpha;
		roadObject.surfaceOpacity = 0.5f;
		// The surface hangs two levels under the road, through the marker that points back at the
		// RoadObject; the road test expects the surface to end with a cloned alpha material of
		// alpha 0.5.
		var marker = Make("RoadMarker", 0, 0, 0, road.transform);
		marker.AddComponent<MarkerScript>().objectScript = roadObject;
		var surface = Make("RoadSurface", 0, 0, 0, marker.transform);
		surface.AddComponent<SurfaceScript>();
		surface.AddComponent<MeshRenderer>();

		var player = Make("Player", 0, 1, 0);
		// The 1 by 2 by 1 controller around y 1 counts as grounded: its downward ray starts inside
		// its own box, which Entry skips, and meets the grass top at 0.9, within size.y / 2 + 0.1
		// = 1.1.
		var body = Collider<CharacterController>(player, false, 1, 2, 1);
		player.AddComponent<CharacterMotorC>();
		var ui = player.AddComponent<CrouchnUI>();
		player.AddComponent<SmoothMouseLook>();
		ui.menuNoises = Sound(player);
		ui.cuteNoises = Clips("menu blip", "menu chirp");
		var camera = Make("Camera", 0, 0.8f, 0, player.transform, "MainCamera");
		camera.AddComponent<Camera>();
		// The player turns with the mouse; the camera, its child, turns with it.
		camera.AddComponent<SmoothMouseLook>().sensitivityX = 0;
		var steps = camera.AddComponent<CamAnimation>();
		steps.anim = camera.AddComponent<Animator>();
		Sound(camera);
		steps.playerController = body;
		steps.player = player.transform;
		steps.Grass = Clips("grass step 1", "grass step 2");
		steps.Wood = Clips("wood step 1", "wood step 2");
		steps.Concrete = Clips("concrete step 1", "concrete step 2");
		ui.camera = camera.transform;
		// The held lantern rides on the camera with its script, collider, light and both models
		// off; the lantern test expects taking the pickup to switch the script, collider and light
		// on.
		var lantern = Make("Lantern", 0.3f, -0.3f, 0.5f, camera.transform);
		var held = lantern.AddComponent<lanternControl>();
		held.enabled = false;
		Collider<BoxCollider>(lantern).enabled = false;
		var lanternLight = Make("LanternLight", 0, 0, 0, lantern.transform).AddComponent<Light>();
		lanternLight.enabled = false;
		var sphere = Make("LanternSphere", 0, 0, 0, lantern.transform).AddComponent<MeshRenderer>();
		var model = Make("LanternModel", 0, 0, 0, lantern.transform).AddComponent<MeshRenderer>();
		sphere.enabled = model.enabled = false;
		var rain = Make("Rain", 0, 5, 0, player.transform);
		rain.SetActive(false);
		rain.AddComponent<LockRotation>();
		var lanternUI = Make("LanternUI", 0, 0, 0);
		// worldControl and lanternControl get the same RectTransform, so both move the one
		// LanternUI object whose y the lantern test checks.
		world.lantern = held.lantern = lanternUI.AddComponent<RectTransform>();
		held.bulb = Make("Bulb", 0, 0, 0).transform;
		held.bulb.gameObject.AddComponent<Light>().range = 2;
		held.lanternLiftTime = 4.6f;
		held.lanternY = -330;
		held.lanternZ = -140;
		ui.pauseMenu = Make("PauseMenu", 0, 0, 0).transform;
		ui.optionsMenu = Make("OptionsMenu", 0, 0, 0).transform;
		// Both menus start hidden, and Program.Click answers "no menu shows" while PauseMenu is
		// hidden.
		ui.pauseMenu.active = ui.optionsMenu.active = false;

		var pickup = Make("LanternPickup", 5, 1, 5);
		Collider<MeshCollider>(pickup);
		var item = pickup.AddComponent<pickupItem>();
		item.hiddenAudio = Make("HiddenAudio", 5, 1, 5).transform;
		Sound(item.hiddenAudio.gameObject, "lantern chime");
		item.playerLantern = lantern.transform;
		item.lizzityLight = lanternLight.transform;
		item.sphereModel = sphere.transform;
		item.lanternModel = model.transform;
		item._GM = gm.transform;
		var key = Make("Key", -5, 1, 5);
		Collider<BoxCollider>(key);
		var keyPickup = key.AddComponent<KeyPickup>();
		keyPickup.GM = gm.transform;
		keyPickup.keyGet = Clips("key jingle")[0];
		// Each door gets a box, a sound and a clip named after it, such as "FrontDoor rattle";
		// only the front door is given an inside, Hallway, with Interior hidden until then.
		var frontDoor = Door("FrontDoor", 0, 1, 7, gm, player);
		frontDoor.entering = true;
		frontDoor.otherSide = Make("Hallway", 0, 1, 12).transform;
		frontDoor.normalInside = Make("Interior", 0, 1, 14).transform;
		frontDoor.normalInside.active = false;
		Door("ShedDoor", -10, 1, 10, gm, player).isShed = true;
		Door("Window", 3, 1, 10, gm, player).isWindow = true;
		Tire("Wheel", false, gm);
		Tire("CarJack", true, gm);

		var car = Make("Car", 10, 1, -20);
		Collider<BoxCollider>(car);
		Sound(car);
		var end = car.AddComponent<CreditsEnd>();
		end._GM = gm.transform;
		end.player = player.transform;
		end.creditsLocation = Make("CreditsSpot", 0, 1, 45).transform;
		end.dontHaveEither = Clips("need a wheel and a jack")[0];
		end.missingWheel = Clips("need a wheel")[0];
		end.missingJack = Clips("need a jack")[0];
		var credits = Make("Credits", 0, 0, 0);
		var roll = credits.AddComponent<PlaytheCreditsbaybay>();
		// The credits Animator starts disabled; once enabled, its clock starts at 0 and sends
		// MusicFade at 3 s and FinishFade at 6 s.
		Events(credits, (3, "MusicFade"), (6, "FinishFade")).enabled = false;
		roll.GM = gm.transform;
		roll.music = Make("Music", 0, 0, 0).transform;
		Sound(roll.music.gameObject, "credits song");
		Make("HUD", 0, 0, 0).AddComponent<DestroyOnCredits>()._GM = gm.transform;

		var ghost = Gated("Ghost", gm);
		ghost.requireLantern = ghost.hasParticles = true;
		ghost.gameObject.AddComponent<ParticleSystem>();
		Gated("Shadow", gm).hideFromLantern = true;
		var stars = Gated("Stars", gm);
		stars.requireCredits = stars.hasSphereCollider = true;
		stars.gameObject.AddComponent<SphereCollider>();
		// These sound spots are trigger boxes on the x axis, at 30 and 40, so standing the player
		// there sets off OnTriggerEnter.
		Trigger("Whisper", 30, "whisper", gm).requireLantern = true;
		Trigger("Thunder", 40, "thunder", gm);
		var boundary = Make("Boundary", -20, 1, 0);
		Collider<BoxCollider>(boundary, true);
		var edge = boundary.AddComponent<Boundries>();
		edge.player = player.transform;
		// The boundary test expects a player turned 90 degrees and placed here to end at x -23,
		// which is -20 plus this offset turned 90 degrees about y, that is -3, 0, 0.
		edge.teleported = new Vector3(0, 0, -3);
		edge.whoops = true;
		edge.chatty = new[] { "Not that way.", "I should stay near the house." };

		var intro = Make("Intro", 0, 0, 0);
		Sound(intro);
		var introScript = intro.AddComponent<Intro>();
		// The intro sends PlayIntro at 0 s, Objective at 2, IntroFinish at 4 and DoneandDone at
		// 10; the tests take "for 5" as past the point where control comes back.
		Events(intro, (0, "PlayIntro"), (2, "Objective"), (4, "IntroFinish"), (10, "DoneandDone"));
		introScript.player = player.transform;
		introScript.rain = rain.transform;
		introScript.rainAudio = Make("RainAudio", 0, 0, 0).transform;
		Sound(introScript.rainAudio.gameObject, "rain");
		introScript.forgot = Clips("where did I leave the lantern")[0];
		// The fade trigger stands at x 20, clear of the player's starting box, so only an "at
		// FadeTrigger" line enters it.
		var fadeTrigger = Make("FadeTrigger", 20, 1, 0);
		Collider<BoxCollider>(fadeTrigger, true);
		fadeTrigger.AddComponent<introSequence>().manager = gm;
	}

	static Door Door (string name, float x, float y, float z, GameObject gm, GameObject player) {
		var o = Make(name, x, y, z);
		Collider<BoxCollider>(o);
		Sound(o);
		var door = o.AddComponent<Door>();
		door.doorNoises = Clips(name + " rattle");
		door.GM = gm.transform;
		door.player = player.transform;
		return door;
	}

	static void Tire (string name, bool isCarJack, GameObject gm) {
		var o = Make(name, isCarJack ? 12 : 8, 1, -25);
		Collider<MeshCollider>(o);
		o.AddComponent<MeshRenderer>();
		Sound(o);
		var tire = o.AddComponent<TirePickup>();
		tire.isCarJack = isCarJack;
		tire._GM = gm.transform;
		tire.tireGet = Clips("wheel taken")[0];
		tire.jackGet = Clips("jack taken")[0];
	}

	static RequireLantern Gated (string name, GameObject gm) {
		var o = Make(name, -15, 3, 15);
		Collider<MeshCollider>(o);
		o.AddComponent<MeshRenderer>();
		var gate = o.AddComponent<RequireLantern>();
		gate.GM = gm.transform;
		return gate;
	}

	static audioEvent Trigger (string name, float x, string clip, GameObject gm) {
		var o = Make(name, x, 1, 0);
		Collider<BoxCollider>(o, true);
		Sound(o, clip);
		var sound = o.AddComponent<audioEvent>();
		sound.GM = gm.transform;
		return sound;
	}

	public static void Sign () {
		Engine.Reset();
		var camera = Make("Camera", 0, 1, -5, null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AppControl>();
		var sign = Make("Sign", 0, 1, 0);
		var controller = sign.AddComponent<SignAnimationController>();
		// The sign test expects each of these two materials to get a "_Phase" float.
		controller.materials = new[] { new Material { name = "HoloSign_Frame" }, new Material { name = "HoloSign_Glow" } };
		// The clip is one second long and takes the phase from closed (0) to open (1).
		sign.AddComponent<Animation>().clips["HoloSign_Open"] = new AnimationState { curve = time => controller.currentPhase = time };
	}
}
