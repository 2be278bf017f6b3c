// A plain stand-in for the Unity engine: what the six scripts call, and the player loop. GUI calls
// print onto a text screen; LoadLevel and Quit print a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : Attribute { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Vector2
	{
		public float x, y;
		public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };
	}

	public struct Quaternion { }

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color blue => new Color { b = 1, a = 1 };
	}

	public static class Mathf
	{
		public static float Sin(float f) => MathF.Sin(f);
		public static int RoundToInt(float f) => (int)MathF.Round(f);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();
		public static float value => source.NextSingle();
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 s here, unlike Unity, where deltaTime is the measured length of the last
		/// frame.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Screen { public static int width = 1000, height = 600; }

	public enum RuntimePlatform { LinuxPlayer, Android }

	public enum SystemLanguage { English, Greek, Polish }

	public static class Application
	{
		internal static bool quitting;
		/// <summary>
		/// Read from the RUNTIME_PLATFORM environment variable, unlike Unity, which reports the
		/// platform the player runs on.
		/// </summary>
		public static RuntimePlatform platform =>
			Environment.GetEnvironmentVariable("RUNTIME_PLATFORM") == "Android" ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		/// <summary>
		/// Only Greek and Polish are told apart; any other language gives English here, unlike
		/// Unity, which reports many more languages.
		/// </summary>
		public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
		{
			"el" => SystemLanguage.Greek,
			"pl" => SystemLanguage.Polish,
			_ => SystemLanguage.English
		};
		/// <summary>
		/// Only prints the level here, unlike Unity, which loads that scene in place of the current
		/// one.
		/// </summary>
		public static void LoadLevel(string name) => Console.WriteLine("LoadLevel " + name);
		public static void LoadLevel(int index) => Console.WriteLine("LoadLevel " + index);
		public static void Quit() { Console.WriteLine("Quit"); quitting = true; }
	}

	public enum KeyCode { None, Escape, Menu }

	public static class Input
	{
		internal static bool held, wasHeld;
		internal static KeyCode key;
		public static Vector3 mousePosition;
		internal static bool released => wasHeld && !held;
		public static bool GetMouseButton(int button) => held;
		public static bool GetMouseButtonDown(int button) => held && !wasHeld;
		public static bool GetKey(KeyCode code) => key == code;
	}

	public class Texture { public string name; public override string ToString() => name; }

	public class GUIStyle { public int fontSize; }

	public class GUISkin { public GUIStyle button = new GUIStyle(); }

	public static class GUI
	{
		public static GUISkin skin;
		public static Color contentColor;
		internal static List<string> screen = new List<string>();
		internal static bool clicks;

		public static void DrawTexture(Rect position, Texture image) => screen.Add($"DrawTexture {image} {position}");
		public static void Label(Rect position, string text) => screen.Add($"Label {text} {position}");
		/// <summary>
		/// The style is ignored here; Unity draws the label with it.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);
		public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, image.name);

		// GUI y grows down from the top.
		public static bool Button(Rect position, string text)
		{
			screen.Add($"Button {text} {position}");
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return clicks && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}

	public static class GUILayout
	{
		internal static float top;

		public static bool Button(string text)
		{
			top += 30;
			return GUI.Button(new Rect(0, top - 30, 200, 30), text);
		}
	}

	public class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

	public class WaitForEndOfFrame { }

	public class Transform
	{
		public Vector3 position, localPosition, rotation;

		// Kept in degrees about each axis: exact while all turns are about one axis, as the wheel's are.
		public void RotateAroundLocal(Vector3 axis, float angle)
		{
			float degrees = angle * 180 / MathF.PI;
			rotation = new Vector3(rotation.x + axis.x * degrees, rotation.y + axis.y * degrees, rotation.z + axis.z * degrees);
		}
	}

	public class Component
	{
		internal GameObject gameObject;
		public Transform transform => gameObject.transform;
		public ParticleEmitter particleEmitter => gameObject.particleEmitter;
	}

	public class GUITexture : Component { public Rect pixelInset; }

	public class ParticleEmitter : Component { public bool emit; }

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) => PlayerLoop.Run(routine);
	}

	public class GameObject
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		public Transform transform = new Transform();

		public GameObject(string name) { this.name = name; all.Add(this); }

		public GUITexture guiTexture => components.OfType<GUITexture>().FirstOrDefault();
		public ParticleEmitter particleEmitter => components.OfType<ParticleEmitter>().FirstOrDefault();
		/// <summary>
		/// A name without a leading slash gives null here, unlike Unity, which also finds an object
		/// by its plain name.
		/// </summary>
		public static GameObject Find(string name) => all.FirstOrDefault(o => "/" + o.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!PlayerLoop.Send(components, methodName, value))
				Console.WriteLine($"SendMessage {methodName} has no receiver!");
		}
	}

	// What Unity's player does each frame: Start, Update, due coroutines, OnGUI, end-of-frame coroutines.
	internal static class PlayerLoop
	{
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly List<(IEnumerator routine, float at)> waiting = new List<(IEnumerator, float)>();
		static readonly List<IEnumerator> endOfFrame = new List<IEnumerator>();

		internal static List<Component> components => GameObject.all.SelectMany(o => o.components).ToList();

		// Found by name whatever its access; a routine it returns runs as a coroutine.
		internal static bool Send(IEnumerable<Component> receivers, string message, object value = null)
		{
			bool received = false;
			foreach (var component in receivers.ToList())
			{
				var method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null)
					continue;
				received = true;
				if (method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine)
					Run(routine);
			}
			return received;
		}

		internal static void Run(IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			if (routine.Current is WaitForSeconds wait)
				waiting.Add((routine, Time.timeSinceLevelLoad + wait.seconds));
			else
				endOfFrame.Add(routine);
		}

		internal static void Frame()
		{
			var all = components;
			Send(all.Where(started.Add), "Start");
			Send(all, "Update");
			var due = waiting.Where(w => w.at <= Time.timeSinceLevelLoad).ToList();
			waiting.RemoveAll(due.Contains);
			due.ForEach(w => Run(w.routine));
			// A frame whose button goes up has an input pass, where buttons click, before the one that draws.
			for (int pass = Input.released ? 0 : 1; pass < 2; pass++)
			{
				GUI.clicks = pass == 0;
				GUI.screen.Clear();
				GUILayout.top = 0;
				Send(all, "OnGUI");
			}
			var ends = endOfFrame.ToList();
			endOfFrame.Clear();
			ends.ForEach(Run);
			Input.wasHeld = Input.held;
			Time.timeSinceLevelLoad += Time.deltaTime;
		}
	}
}
