// Stand-in for the Unity engine's player loop: a simulated clock that moves only when the host
// steps it, message methods called by name, coroutines, scene loading through a builder that the
// host registers, and the static services (Time, Application, PlayerPrefs, Input, Screen, Random,
// Debug) that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the host drives: scenes, frames, keys. Not part of the engine's own API.
	/// </summary>
	public static class Engine
	{
		public static float frameTime = 0.02f;
		public static bool quitRequested;
		/// <summary>
		/// Exceptions thrown by scripts; the engine logs them and goes on, as Unity does.
		/// </summary>
		public static readonly List<string> errors = new List<string>();
		public static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		internal static readonly List<GameObject> all = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static List<MonoBehaviour> awakeQueue;
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static string[] scenes = new string[0];
		static Action<string> builder;
		static string pendingScene;
		static double fixedTime;
		internal static double now;
		internal static int frame;

		public static IEnumerable<GameObject> objects { get { return all; } }

		public static void Start(string[] sceneNames, Action<string> sceneBuilder)
		{
			scenes = sceneNames;
			builder = sceneBuilder;
			Load(scenes[0]);
		}

		public static void PressKey(KeyCode key) { pressed.Add(key); }

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 0.0001f; t += frameTime) Step();
		}

		public static void Step()
		{
			frame++;
			keysDown.UnionWith(pressed);
			pressed.Clear();
			// Every frame lasts frameTime, capped at maximumDeltaTime and scaled by timeScale,
			// whereas Unity measures real elapsed time; with the defaults each step is 0.02
			// seconds.
			Time.deltaTime = Math.Min(frameTime, Time.maximumDeltaTime) * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour m in Live())
				if (!m.started && m.awoken) { m.started = true; Call(m, "Start", null); }
			for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime - 1e-6; fixedTime -= Time.fixedDeltaTime)
				foreach (MonoBehaviour m in Live()) if (m.started) Call(m, "FixedUpdate", null);
			foreach (MonoBehaviour m in Live()) if (m.started) Call(m, "Update", null);
			foreach (Coroutine c in coroutines.ToArray()) c.Resume();
			coroutines.RemoveAll(c => c.done);
			keysDown.Clear();
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; Load(s); }
		}

		/// <summary>
		/// Destroys every object and clears the saved values, the clock and the keys.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject g in all.ToArray()) g.DestroyTree();
			behaviours.Clear();
			coroutines.Clear();
			prefs.Clear();
			errors.Clear();
			pressed.Clear();
			keysDown.Clear();
			pendingScene = null;
			quitRequested = false;
			now = fixedTime = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			behaviours.RemoveAll(m => !m);
			foreach (MonoBehaviour m in behaviours.ToArray())
				if (m && m.enabled && m.gameObject.activeInHierarchy) yield return m;
		}

		internal static void Added(MonoBehaviour m)
		{
			behaviours.Add(m);
			if (awakeQueue != null) awakeQueue.Add(m);
			else Awake(m);
		}

		static void Awake(MonoBehaviour m)
		{
			m.awoken = true;
			Call(m, "Awake", null);
		}

		internal static void RequestLoad(string scene)
		{
			if (Array.IndexOf(scenes, scene) < 0) Debug.LogError("Level '" + scene + "' is not in the build settings");
			else pendingScene = scene;
		}

		static void Load(string scene)
		{
			foreach (GameObject g in all.ToArray())
				if (g && !g.kept && g.transform.parent == null) g.DestroyTree();
			Application.loadedLevelName = scene;
			Application.loadedLevel = Array.IndexOf(scenes, scene);
			awakeQueue = new List<MonoBehaviour>();
			builder(scene);
			List<MonoBehaviour> queue = awakeQueue;
			awakeQueue = null;
			foreach (MonoBehaviour m in queue) if (m) Awake(m);
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>
		/// Calls a message method by name, private ones included; a method that returns an
		/// IEnumerator starts as a coroutine.
		/// </summary>
		internal static void Call(MonoBehaviour m, string name, object[] args)
		{
			var key = (m.GetType(), name, args == null ? 0 : args.Length);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = m.GetType(); t != null && method == null; t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == name && mi.GetParameters().Length == key.Item3) method = mi;
				methods[key] = method;
			}
			if (method == null) return;
			try
			{
				if (method.Invoke(m, args) is IEnumerator routine) m.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		internal static void Report(Exception e)
		{
			errors.Add(e.ToString());
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			c.Resume();
			if (!c.done) coroutines.Add(c);
			return c;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// A running coroutine: it resumes after a frame, after its scaled seconds, or when the
	/// coroutine it waits on ends; it ends with its object.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal bool done;
		int resumeFrame;
		double resumeTime;
		Coroutine waitingOn;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			resumeFrame = Engine.frame;
		}

		internal void Resume()
		{
			if (done) return;
			if (!owner) { done = true; return; }
			if (Engine.frame < resumeFrame || Engine.now < resumeTime - 1e-6 || (waitingOn != null && !waitingOn.done)) return;
			try
			{
				if (!routine.MoveNext()) { done = true; return; }
			}
			catch (Exception e) { done = true; Engine.Report(e); return; }
			object current = routine.Current;
			waitingOn = current as Coroutine;
			resumeFrame = Engine.frame + 1;
			resumeTime = current is WaitForSeconds w ? Engine.now + w.seconds : 0;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.now; } }
		public static int frameCount { get { return Engine.frame; } }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float maximumDeltaTime = 0.3333f;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(index >= 0 && index < Engine.scenes.Length ? Engine.scenes[index] : index.ToString()); }

		public static void Quit()
		{
			// Unity closes the player; here Quit only logs and raises quitRequested for the host
			// to read.
			Debug.Log("Application.Quit");
			Engine.quitRequested = true;
		}

		/// <summary>
		/// Here the folder sits beside the running program, under AppContext.BaseDirectory, not
		/// under the game's data folder as in Unity.
		/// </summary>
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		const string languages = "af Afrikaans ar Arabic eu Basque be Belarusian bg Bulgarian ca Catalan zh Chinese cs Czech da Danish nl Dutch en English et Estonian fo Faroese fi Finnish fr French de German el Greek he Hebrew hu Hungarian is Icelandic id Indonesian it Italian ja Japanese ko Korean lv Latvian lt Lithuanian no Norwegian nb Norwegian pl Polish pt Portuguese ro Romanian ru Russian sk Slovak sl Slovenian es Spanish sv Swedish th Thai tr Turkish uk Ukrainian vi Vietnamese";

		/// <summary>
		/// The language that the environment's LANG names (ru_RU gives Russian); Unknown where it names none.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				string code = lang.Split('_', '.', '-', '@')[0].ToLowerInvariant();
				string[] words = languages.Split(' ');
				for (int i = 0; i < words.Length; i += 2)
					if (words[i] == code) return (SystemLanguage)Enum.Parse(typeof(SystemLanguage), words[i + 1]);
				return SystemLanguage.Unknown;
			}
		}
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, Unknown
	}

	/// <summary>
	/// Saved values, kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		public static int GetInt(string key) { return Engine.prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return Engine.prefs.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static string GetString(string key) { return Engine.prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { Engine.prefs[key] = value; }
		public static void SetFloat(string key, float value) { Engine.prefs[key] = value; }
		public static void SetString(string key, string value) { Engine.prefs[key] = value; }
		/// <summary>
		/// Empty here: Unity writes the values to disk, while this stub keeps them only in
		/// Engine.prefs.
		/// </summary>
		public static void Save() { }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		/// <summary>
		/// Unity's width and height are read-only and give the real screen size; here they are
		/// plain fields starting at 1280 by 720.
		/// </summary>
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Random
	{
		static System.Random rng = new System.Random();

		public static int seed { set { rng = new System.Random(value); } }

		public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }
		/// <summary>
		/// Unity's float Range includes max; here the draw comes from NextDouble, which stays below
		/// 1.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
	}
}
