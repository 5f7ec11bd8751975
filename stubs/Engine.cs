// Stand-in for the Unity engine (not the engine itself): time, screen, input, stored settings, levels,
// resources, the immediate-mode GUI, and Host, the engine's own side that no script calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	/// <summary>Set by the host.</summary>
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		/// <summary>0 where the platform cannot tell.</summary>
		public static float dpi { get; set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		/// <summary>Screen pixels, y up.</summary>
		public Vector2 position;
	}

	public enum KeyCode { RightShift = 303, LeftShift = 304 }

	/// <summary>The host sets touches, axes, buttons and keys; they stay until it changes them.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> buttons = new HashSet<string>();
		static HashSet<string> lastFrameButtons = new HashSet<string>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Touch[] touches { get; set; } = new Touch[0];
		public static bool multiTouchEnabled { get; set; }

		public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }
		public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out var value) ? value : 0; }
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		/// <summary>True in the first frame that the button is held.</summary>
		public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName) && !lastFrameButtons.Contains(buttonName); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		public static void ResetInputAxes()
		{
			axes.Clear();
			buttons.Clear();
			keys.Clear();
		}

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetButton(string buttonName, bool held) { if (held) buttons.Add(buttonName); else buttons.Remove(buttonName); }
		public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }
		internal static void EndFrame() { lastFrameButtons = new HashSet<string>(buttons); }
	}

	/// <summary>Kept in memory; an unset key reads 0 or "".</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out var value) && value is int i ? i : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out var value) && value is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>The level is loaded at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
	}

	public static class Resources
	{
		/// <summary>The prefab the host registered under that path, else a blank one: missing art.</summary>
		public static Object Load(string path)
		{
			return Host.resources.TryGetValue(path, out var prefab) ? prefab : Host.Prefab(new GameObject(path));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyle(string styleName) { }
		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
			normal.textColor = other.normal.textColor;
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle("label");
	}

	/// <summary>Nothing is drawn: what OnGUI puts on the screen this frame is recorded in drawn.</summary>
	public static class GUI
	{
		public static readonly List<(Rect rect, string text)> drawn = new List<(Rect, string)>();
		public static GUISkin skin { get; } = new GUISkin();

		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add((position, text)); }
		public static void Box(Rect position, string text) { drawn.Add((position, text)); }

		/// <summary>True while a touch that has not ended lies inside the rect (GUI y runs down from the top).</summary>
		public static bool RepeatButton(Rect position, string text, GUIStyle style)
		{
			drawn.Add((position, text));
			return Input.touches.Any(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled
				&& position.Contains(new Vector3(t.position.x, Screen.height - t.position.y, 0)));
		}
	}

	/// <summary>
	/// The engine's own side: the scene, prefabs and resources, level loading and the frame loop.
	/// </summary>
	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(MonoBehaviour behaviour, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingLevel;

		/// <summary>Builds a level's objects when Application.LoadLevel asks for it.</summary>
		public static Action<string> levelLoader;

		/// <summary>A fresh engine: empty scene, time 0, no input, no stored settings.</summary>
		public static void Reset()
		{
			scene.Clear(); resources.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear();
			pendingLevel = null;
			levelLoader = null;
			Time.time = Time.deltaTime = 0;
			Input.ResetInputAxes();
			Input.touches = new Touch[0];
			PlayerPrefs.DeleteAll();
			GUI.drawn.Clear();
			Application.loadedLevelName = "";
		}

		/// <summary>Takes the object and its children out of the scene, to be cloned by Instantiate.</summary>
		public static GameObject Prefab(GameObject prefab)
		{
			scene.Remove(prefab);
			foreach (Transform child in prefab.transform) Prefab(child.gameObject);
			return prefab;
		}

		public static void Resource(string path, GameObject prefab) { resources[path] = Prefab(prefab); }

		/// <summary>Clears the scene and has the level loader build the named level.</summary>
		public static void LoadLevel(string name)
		{
			foreach (var go in scene.ToList()) Remove(go);
			Application.loadedLevelName = name;
			levelLoader?.Invoke(name);
		}

		/// <summary>
		/// One frame: Awake, then Start (a coroutine where it returns IEnumerator), FixedUpdate with
		/// the rigidbodies' moves, Update, LateUpdate and OnGUI on enabled behaviours; then due Invoke
		/// calls and coroutine waits; destroyed objects leave and a loaded level replaces the scene.
		/// </summary>
		public static void Step(float deltaTime = 0.02f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var behaviour in Behaviours()) Awake(behaviour);
			foreach (var behaviour in Behaviours().Where(b => b.enabled && !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start", null, out object result);
				if (result is IEnumerator routine) Resume(behaviour, routine);
			}
			Each("FixedUpdate");
			foreach (var body in scene.ToList().Select(go => go.rigidbody).Where(r => r)) body.transform.position += body.velocity * deltaTime;
			Each("Update");
			Each("LateUpdate");
			GUI.drawn.Clear();
			Each("OnGUI");
			foreach (var due in invokes.Where(i => i.at <= Time.time).ToList())
			{
				invokes.Remove(due);
				if (due.behaviour) Call(due.behaviour, due.method, null, out _);
			}
			foreach (var due in routines.Where(r => r.at <= Time.time).ToList())
			{
				routines.Remove(due);
				if (due.behaviour) Resume(due.behaviour, due.routine);
			}
			foreach (var go in doomed.ToList()) Remove(go);
			doomed.Clear();
			Input.EndFrame();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		internal static void Awake(MonoBehaviour behaviour)
		{
			if (behaviour.awoken) return;
			behaviour.awoken = true;
			Call(behaviour, "Awake", null, out _);
		}

		/// <summary>Calls the named method, public or not, with the value where it takes one; false where there is none.</summary>
		internal static bool Call(MonoBehaviour behaviour, string name, object value, out object result)
		{
			var key = (behaviour.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			result = method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 1 ? new[] { value } : null, null);
			return method != null;
		}

		static List<MonoBehaviour> Behaviours()
		{
			return scene.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Each(string method)
		{
			foreach (var behaviour in Behaviours().Where(b => b && b.enabled && b.started)) Call(behaviour, method, null, out _);
		}

		static void Resume(MonoBehaviour behaviour, IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add((behaviour, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform) Remove(child.gameObject);
			go.transform.parent = null;
			go.destroyed = true;
			foreach (var component in go.components) component.destroyed = true;
			scene.Remove(go);
		}
	}
}
