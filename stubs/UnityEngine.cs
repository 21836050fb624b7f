// Stand-in for the Unity engine (UnityEngine): not Unity's code, only the members the game's
// scripts call, written from those calls, plus Engine, which the host (example/) and the tests use
// to run frames. Objects live in one flat list with no hierarchy, and there is no renderer: what
// would be drawn or played is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		static bool Dead(Object o) => o is null || o.destroyed;
		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		// Active objects only, as in Unity.
		public static Object FindObjectOfType(Type type) =>
			Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

		public static void DontDestroyOnLoad(Object target) {
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.keep = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);

		// Calls the method, public or private, on each script of this object.
		public void SendMessage(string methodName, object value = null) => Engine.Call(this, methodName, value);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke(string methodName, float time) =>
			Engine.invokes.Add(new Engine.Timer { owner = this, at = Engine.time + time, method = methodName });

		public Coroutine StartCoroutine(IEnumerator routine) {
			var c = new Coroutine { owner = this, routine = routine };
			Engine.Step(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName) =>
			StartCoroutine((IEnumerator)Engine.MethodOf(GetType(), methodName, 0).Invoke(this, null));
	}

	public class Transform : Component {
		// One flat space: the position and the local position are the same.
		public Vector3 position;
		public Vector3 localPosition { get => position; set => position = value; }
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta = new Vector2(100, 100);
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		// The speaker's stand-in: the clip's name is printed.
		public void Play() { isPlaying = true; Console.WriteLine("[sound] " + clip?.name); }
		public void Pause() { isPlaying = false; Console.WriteLine("[sound] " + clip?.name + " paused"); }
		public void UnPause() { isPlaying = true; Console.WriteLine("[sound] " + clip?.name + " resumed"); }
	}

	public class CanvasGroup : Component {
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double since;
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class AsyncOperation : YieldInstruction {
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer }
	public enum SystemLanguage { English, Japanese }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	// The settings are the host's: the platform, the system language, being online and the save folder.
	public static class Application {
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static bool isEditor => platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.LinuxEditor;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; } = -1;
		public static string persistentDataPath { get; set; } = "save";
		public static void OpenURL(string url) => Console.WriteLine("[open] " + url);
	}

	public static class Screen {
		public static int width => 640;
		public static int height => 1136;
	}

	public static class QualitySettings {
		public static int vSyncCount { get; set; } = 1;
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("[error] " + message);
	}

	// There are no assets: nothing to load or unload.
	public static class Resources {
		public static void UnloadUnusedAssets() { }
		public static Object[] LoadAll(string path, Type systemTypeInstance) => new Object[0];
	}

	public static class Gizmos {
		public static Color color { get; set; } = Color.white;
		public static void DrawWireSphere(Vector3 center, float radius) =>
			Console.WriteLine($"[gizmo] wire sphere of radius {radius} at {center} in {color}");
	}

	// The player loop: the host and the tests run frames of game time through it.
	public static class Engine {
		internal class Timer { public MonoBehaviour owner; public double at; public string method; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static double time;

		// Scene builders by scene name.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string sceneName = "";
		public static IReadOnlyList<GameObject> Objects => objects;

		static float FrameRate => Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;

		static IEnumerable<MonoBehaviour> Scripts() =>
			objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

		// True while an Invoke, a tween, a coroutine, a scene load or a script's Start is still to come.
		public static bool Pending =>
			invokes.Count > 0 || coroutines.Count > 0 || loads.Count > 0 || DG.Tweening.Tween.all.Count > 0 || Scripts().Any(s => !s.started);

		public static void Frame() {
			Time.deltaTime = 1f / FrameRate;
			time += Time.deltaTime;
			foreach (var s in Scripts().Where(s => !s.started)) {
				s.started = true;
				Message(s, "Start");
			}
			foreach (var s in Scripts().Where(s => s.started && !s.destroyed)) Message(s, "Update");
			foreach (var t in invokes.Where(t => t.at <= time + 1e-6).OrderBy(t => t.at).ToArray()) {
				invokes.Remove(t);
				if (!t.owner.destroyed) Message(t.owner, t.method);
			}
			foreach (var c in coroutines.ToArray()) {
				if (c.owner.destroyed) coroutines.Remove(c);
				else if (Ready(c)) Step(c);
			}
			DG.Tweening.Tween.Advance(Time.deltaTime);
			foreach (var op in loads.ToArray()) {
				if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
				else {
					loads.Remove(op);
					Load(op.scene);
					op.progress = 1f;
					op.isDone = true;
				}
			}
		}

		// Runs frames for that much game time.
		public static void Run(float seconds) {
			double end = time + seconds - 1e-6;
			while (time < end) Frame();
		}

		// Runs at least one frame, then frames until nothing is pending, for at most that much game time.
		public static void Settle(float most = 60f) {
			double end = time + most;
			do Frame(); while (Pending && time < end);
		}

		static bool Ready(Coroutine c) {
			switch (c.routine.Current) {
			case WaitForSeconds w: return time + 1e-6 >= c.since + w.seconds;
			case AsyncOperation op: return op.isDone;
			default: return time > c.since;
			}
		}

		internal static void Step(Coroutine c) {
			c.since = time;
			bool more = false;
			Guard(() => more = c.routine.MoveNext());
			if (!more) coroutines.Remove(c);
			else if (!coroutines.Contains(c)) coroutines.Add(c);
		}

		internal static void Load(string name) {
			name = name.Substring(name.LastIndexOf('/') + 1);
			foreach (var g in objects.Where(g => !g.keep).ToArray()) Destroy(g);
			invokes.RemoveAll(t => t.owner.destroyed);
			coroutines.RemoveAll(c => c.owner.destroyed);
			sceneName = name;
			if (scenes.TryGetValue(name, out var build)) build();
		}

		static void Destroy(GameObject g) {
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			objects.Remove(g);
		}

		// Ends everything, kept objects too, as a new run of the program starts.
		public static void Reset() {
			foreach (var g in objects.ToArray()) Destroy(g);
			invokes.Clear();
			coroutines.Clear();
			loads.Clear();
			DG.Tweening.Tween.all.Clear();
			// The ad SDK's frames go with the program that made them.
			AdfurikunUtility.instance.frames.Clear();
			sceneName = "";
		}

		// The editor's scene view: each active script's OnDrawGizmos.
		public static void DrawGizmos() {
			foreach (var s in Scripts().Where(s => MethodOf(s.GetType(), "OnDrawGizmos", 0) != null)) Message(s, "OnDrawGizmos");
		}

		internal static MethodInfo MethodOf(Type type, string name, int args) {
			for (; type != null; type = type.BaseType) {
				var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
				if (m != null) return m;
			}
			return null;
		}

		static void Message(MonoBehaviour s, string method) {
			var m = MethodOf(s.GetType(), method, 0);
			if (m != null) Guard(() => m.Invoke(s, null));
		}

		// Sends a message to each script of the object, as SendMessage does, and gives back what the
		// last receiver returned.
		public static object Call(GameObject go, string method, object value = null) {
			object result = null;
			bool received = false;
			foreach (var s in go.components.OfType<MonoBehaviour>().ToArray()) {
				var m = MethodOf(s.GetType(), method, value == null ? 0 : 1) ?? MethodOf(s.GetType(), method, value == null ? 1 : 0);
				if (m == null) continue;
				received = true;
				var args = m.GetParameters().Length == 1 ? new[] { value } : null;
				Guard(() => result = m.Invoke(s, args));
			}
			if (!received) Debug.LogError($"SendMessage {method} has no receiver!");
			return result;
		}

		// As in Unity, an exception in a script is logged and the game goes on.
		internal static void Guard(Action action) {
			try {
				action();
			} catch (Exception e) {
				var inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				var at = inner.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
				Debug.LogError($"{inner.GetType().Name}: {inner.Message} {at}");
			}
		}
	}
}
