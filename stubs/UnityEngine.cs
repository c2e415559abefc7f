// A plain stand-in for the Unity engine that the scripts of src/ run in: only the members that src/, stubs/
// and example/ use, and a frame loop that calls the scripts' messages in Unity's order. Nothing is drawn or
// played: sounds, labels, logs and quitting are printed as lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;
	public static void Destroy(Object thing) { thing.destroyed = true; }
	/// <summary>
	/// A cloned GameObject here shares its component list and transform with the original and is
	/// not added to the scene, unlike Unity, which builds a whole new object with its own
	/// components.
	/// </summary>
	public static T Instantiate<T>(T original) where T : Object { var copy = (T)original.Copy(); copy.name += "(Clone)"; return copy; }
	internal virtual Object Copy() => (Object)MemberwiseClone();
	public override string ToString() => name;
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public string tag { get => gameObject.tag; set => gameObject.tag = value; }
	public bool active { get => gameObject.active; set => gameObject.active = value; }
	public AudioSource audio => GetComponent<AudioSource>();
	public Animation animation => GetComponent<Animation>();
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public override string ToString() => gameObject.name;
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour {
	internal bool awoken, started;
	public void StartCoroutine(string methodName) { Engine.Run(this, (IEnumerator)Engine.Method(this, methodName).Invoke(this, null)); }
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal List<Component> components = new List<Component>();
	public GameObject(string name) { this.name = name; AddComponent<Transform>(); Engine.objects.Add(this); }
	public bool activeSelf { get; private set; } = true;
	public bool active { get => activeSelf; set => activeSelf = value; }
	public void SetActive(bool value) { activeSelf = value; }
	internal bool Live => activeSelf && (transform.parent == null || transform.parent.gameObject.Live);
	internal bool Dead => destroyed || transform.parent != null && transform.parent.gameObject.Dead;
	public Collider collider => GetComponent<Collider>();
	public Renderer renderer => GetComponent<Renderer>();
	public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
	/// <summary>
	/// Awake waits here until the next Engine.Frame, unlike Unity, which calls it within
	/// AddComponent on an active object.
	/// </summary>
	public T AddComponent<T>() where T : Component, new() {
		var component = new T { gameObject = this };
		if (component is Transform t) { components.Remove(transform); transform = t; }
		components.Add(component);
		return component;
	}
	/// <summary>
	/// A message with no receiver is ignored here, unlike Unity, whose default logs an error; only
	/// methods without parameters are found.
	/// </summary>
	public void SendMessage(string methodName) { foreach (var c in components.ToArray()) Engine.Send(c, methodName); }
}

public class Transform : Component {
	public Transform parent;
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 position {
		get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
		set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
	}
	public Quaternion rotation {
		get => parent == null ? localRotation : parent.rotation * localRotation;
		set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
	}
	public void Translate(Vector3 translation) { position += rotation * translation; }
}

public class RectTransform : Transform { }

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
	public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	// Unity turns about z, then x, then y.
	public static Quaternion Euler(float x, float y, float z) => Turn(0, 1, 0, y) * Turn(1, 0, 0, x) * Turn(0, 0, 1, z);
	static Quaternion Turn(float ax, float ay, float az, float degrees) {
		float half = degrees * MathF.PI / 360, s = MathF.Sin(half);
		return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(half));
	}
	public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	public static Vector3 operator *(Quaternion q, Vector3 v) {
		var p = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
		return new Vector3(p.x, p.y, p.z);
	}
	public override string ToString() => $"({x:F2}, {y:F2}, {z:F2}, {w:F2})";
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white => new Color(1, 1, 1, 1);
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public static class Mathf {
	public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
}

public static class Random {
	static System.Random random = new System.Random();
	public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time { public static float deltaTime, time, timeScale = 1; }

public enum KeyCode { E, Space, Escape }

public static class Input {
	internal static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
	internal static float mouseX;
	public static bool GetKey(string name) => held.Contains(name);
	public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLower());
	public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);
	public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLower());
	public static bool GetKeyUp(string name) => before.Contains(name) && !held.Contains(name);
	public static bool GetMouseButton(int button) => GetKey("mouse" + button);
	public static bool GetMouseButtonUp(int button) => GetKeyUp("mouse" + button);
	/// <summary>
	/// Axes here jump straight to -1, 0 or 1 and any other axis name reads w and s, unlike Unity,
	/// which eases the keyboard axes and throws for an axis that is not set up.
	/// </summary>
	public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX
		: axisName == "Horizontal" ? Pair("d", "a") : Pair("w", "s");
	static float Pair(string plus, string minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
}

public static class Screen { public static int width = 1280, height = 720; public static bool lockCursor; }
public static class QualitySettings { public static int vSyncCount = 1; }
public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

public static class Application {
	public static int targetFrameRate = -1;
	internal static bool quit;
	public static void Quit() { quit = true; Console.WriteLine("[quit]"); }
}

public class Camera : Behaviour {
	public float fieldOfView = 60;
	public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
}

public class GUISkin : Object { }
public class Texture2D : Object { }

public static class GUI {
	public static GUISkin skin;
	public static Color color = Color.white;
	public static int depth;
	public static void Label(Rect position, string text) { Engine.labels.Add(text); }
	public static void DrawTexture(Rect position, Texture2D image) { Engine.cover = color.a; }
}

public class Material : Object {
	public Color color = Color.white;
	public Dictionary<string, float> floats = new Dictionary<string, float>();
	public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
	internal override Object Copy() { var copy = (Material)base.Copy(); copy.floats = new Dictionary<string, float>(floats); return copy; }
}

public static class Resources {
	// A resource is the file of that name, of any extension, under Resources/ beside the program.
	public static Object Load(string path, Type systemTypeInstance) {
		if (Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").Length == 0) return null;
		// Unity's Resources.Load reads an asset built into the game; here only the file's presence
		// counts, and what comes back is a new empty object of the asked type named after the
		// path.
		var found = (Object)Activator.CreateInstance(systemTypeInstance);
		found.name = path;
		return found;
	}
}

public class Renderer : Behaviour { public Material sharedMaterial; }
public class MeshRenderer : Renderer { }
public class Light : Behaviour { public float range = 10; }

public class ParticleSystem : Component {
	public bool isPlaying { get; private set; }
	public void Play() { isPlaying = true; }
	public void Stop() { isPlaying = false; }
}

// Every collider is an axis-aligned box of its size around its object's position.
public class Collider : Behaviour {
	public bool isTrigger;
	public Vector3 size = new Vector3(1, 1, 1);
	float[] Box(int side) { var c = transform.position; var h = size * (side * 0.5f); return new[] { c.x + h.x, c.y + h.y, c.z + h.z }; }
	internal bool Overlaps(Collider other) {
		float[] lo = Box(-1), hi = Box(1), otherLo = other.Box(-1), otherHi = other.Box(1);
		for (int i = 0; i < 3; i++) if (lo[i] >= otherHi[i] || otherLo[i] >= hi[i]) return false;
		return true;
	}
	// How far along the ray the box is entered; -1 when it is missed or the ray starts inside it.
	internal float Entry(Vector3 origin, Vector3 direction) {
		float[] lo = Box(-1), hi = Box(1), o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
		float near = float.NegativeInfinity, far = float.PositiveInfinity;
		for (int i = 0; i < 3; i++) {
			if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
			float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
		}
		return near <= far && near >= 0 ? near : -1;
	}
}
public class BoxCollider : Collider { }
public class MeshCollider : Collider { }
public class SphereCollider : Collider { }

public class CharacterController : Collider {
	/// <summary>
	/// Grounding here is a downward ray from the centre reaching 0.1 past the box's half height,
	/// unlike Unity, which reports whether the last Move touched ground below.
	/// </summary>
	public bool isGrounded => Physics.Raycast(transform.position, -Vector3.up, out _, size.y / 2 + 0.1f);
	/// <summary>
	/// Move here goes straight through every collider, unlike Unity, which stops and slides the
	/// controller along them.
	/// </summary>
	public void Move(Vector3 motion) { transform.position += motion; }
}

public struct RaycastHit { public Collider collider; }

public static class Physics {
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
		hitInfo = default;
		// Triggers are never hit here, unlike Unity, whose default lets rays hit triggers.
		foreach (var c in Engine.Live<Collider>().Where(c => c.enabled && !c.isTrigger)) {
			float distance = c.Entry(origin, direction);
			if (distance >= 0 && distance <= maxDistance) { maxDistance = distance; hitInfo.collider = c; }
		}
		return hitInfo.collider != null;
	}
}

public class AudioClip : Object { }

public static class AudioListener { public static bool pause; }

public class AudioSource : Behaviour {
	public AudioClip clip;
	public bool ignoreListenerPause;
	float level = 1;
	public float volume { get => level; set => level = Mathf.Clamp01(value); }
	public void Play() { PlayOneShot(clip); }
	public void PlayOneShot(AudioClip clip) { if (clip != null && (!AudioListener.pause || ignoreListenerPause)) Console.WriteLine("[sound] " + clip.name); }
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { new AudioSource().PlayOneShot(clip); }
}

// The scene gives an Animator its events: at each time on its clock, a message to its object.
public class Animator : Behaviour {
	public float speed = 1, time;
	public Dictionary<string, bool> bools = new Dictionary<string, bool>();
	public SortedList<float, string> events = new SortedList<float, string>();
	public void SetBool(string name, bool value) { bools[name] = value; }
	internal void Tick() {
		float start = time;
		time += Time.deltaTime * speed;
		foreach (var e in events) if (e.Key >= start && e.Key < time) gameObject.SendMessage(e.Value);
	}
}

// The scene gives each clip its length and its curve, which sets the animated field from the clip's time.
public class AnimationState {
	public float speed = 1, time, length = 1;
	public Action<float> curve;
	internal bool playing;
}

public class Animation : Behaviour {
	public Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
	public AnimationState this[string name] => clips[name];
	public void Play(string animation) { clips[animation].playing = true; }
	internal void Tick() {
		foreach (var s in clips.Values.Where(s => s.playing)) {
			s.time += Time.deltaTime * s.speed;
			if (s.time <= 0 || s.time >= s.length) { s.time = Math.Clamp(s.time, 0, s.length); s.playing = false; }
			s.curve(s.time);
		}
	}
}

public class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

// The host's side: the scene's objects and the frame loop.
public static class Engine {
	public static List<GameObject> objects = new List<GameObject>();
	public static GameObject mouseOver;
	public static List<string> labels = new List<string>();
	public static float? cover;
	class Routine { public MonoBehaviour owner; public IEnumerator steps; public float due; }
	static List<Routine> routines = new List<Routine>();
	static HashSet<(Collider, Collider)> inside = new HashSet<(Collider, Collider)>();

	public static float FrameLength => QualitySettings.vSyncCount == 0 && Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60;

	// Loading a level: an empty engine.
	public static void Reset() {
		objects.Clear(); routines.Clear(); inside.Clear(); labels.Clear();
		mouseOver = null; cover = null;
		Input.held.Clear(); Input.before.Clear();
		Time.time = 0; Time.timeScale = 1;
		AudioListener.pause = Screen.lockCursor = Application.quit = false;
		Application.targetFrameRate = -1; QualitySettings.vSyncCount = 1;
	}

	internal static IEnumerable<T> Live<T>() where T : Component => objects.Where(o => o.Live).SelectMany(o => o.components.OfType<T>()).ToArray();

	internal static MethodInfo Method(Component c, string name) => c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);

	internal static void Send(Component c, string message) { if (c is MonoBehaviour) Method(c, message)?.Invoke(c, null); }

	// As in Unity, no script gets an update or GUI message before its Start.
	static void Each(string message) { foreach (var b in Live<MonoBehaviour>()) if (b.enabled && b.started && b.gameObject.Live) Send(b, message); }

	internal static void Run(MonoBehaviour owner, IEnumerator steps) {
		var routine = new Routine { owner = owner, steps = steps };
		if (Next(routine)) routines.Add(routine);
	}

	static bool Next(Routine r) {
		if (!r.steps.MoveNext()) return false;
		r.due = Time.time + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
		return true;
	}

	public static void Frame(IEnumerable<string> keys, float mouseX) {
		Input.before = Input.held; Input.held = new HashSet<string>(keys); Input.mouseX = mouseX;
		Time.deltaTime = FrameLength * Time.timeScale;
		Time.time += Time.deltaTime;
		foreach (var b in Live<MonoBehaviour>().Where(b => !b.awoken)) { b.awoken = true; Send(b, "Awake"); }
		foreach (var b in Live<MonoBehaviour>()) if (b.enabled && !b.started) { b.started = true; Send(b, "Start"); }
		Each("Update");
		foreach (var r in routines.ToArray()) if (Time.time >= r.due && !Next(r)) routines.Remove(r);
		foreach (var a in Live<Animator>()) if (a.enabled) a.Tick();
		foreach (var a in Live<Animation>()) if (a.enabled) a.Tick();
		Each("LateUpdate");
		// Unity sends OnMouseOver where the pointer is over a collider; here the host names the
		// object, which still needs an enabled collider.
		if (mouseOver != null && mouseOver.Live && mouseOver.components.Any(c => c is Collider k && k.enabled)) mouseOver.SendMessage("OnMouseOver");
		// Only character controllers enter triggers here, and OnTriggerEnter gets no argument,
		// unlike Unity, which passes the other collider.
		foreach (var body in Live<CharacterController>().Where(c => c.enabled))
			foreach (var trigger in Live<Collider>().Where(c => c.enabled && c.isTrigger))
				if (!body.Overlaps(trigger)) inside.Remove((body, trigger));
				else if (inside.Add((body, trigger))) trigger.gameObject.SendMessage("OnTriggerEnter");
		var shown = labels;
		labels = new List<string>(); cover = null; GUI.color = Color.white;
		Each("OnGUI");
		foreach (var text in labels.Distinct().Except(shown)) Console.WriteLine("[label] " + text);
		foreach (var o in objects.ToArray())
			foreach (var c in o.components.ToArray())
				if (o.Dead || c.destroyed) { Send(c, "OnDestroy"); if (!o.Dead) o.components.Remove(c); }
		foreach (var o in objects.Where(o => o.Dead)) o.SetActive(false);
		objects.RemoveAll(o => o.Dead);
		routines.RemoveAll(r => r.owner.destroyed || r.owner.gameObject.Dead);
	}
}
}
