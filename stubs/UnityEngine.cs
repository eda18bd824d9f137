// Stands in for the Unity engine: only the members that the scripts and the start example call. It sends the
// messages by name, runs a frame loop with coroutines and Invoke, and keeps PlayerPrefs in a text file. What the
// engine would do outside the program (load a scene, open a URL, play a sound) is one line on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object { public string name; }
	public class Sprite : Object { }
	public class AsyncOperation { }
	public struct Vector3 { public float x, y, z; }

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal void Send(string message) =>
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
		public static void print(object message) => Debug.Log(message);
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			if (component is MonoBehaviour script)
			{
				Engine.scripts.Add(script);
				if (activeSelf)
					Enable(script);
			}
			return component;
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			// Sends OnEnable or OnDisable to every script on the object, whether or not its
			// enabled is true; Unity sends these only to enabled behaviours.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				if (value)
					Enable(script);
				else
					script.Send("OnDisable");
			}
		}

		static void Enable(MonoBehaviour script)
		{
			if (!script.awoken)
				script.Send("Awake");
			script.awoken = true;
			script.Send("OnEnable");
		}
	}

	public class Transform : Component
	{
		public Vector3 eulerAngles;
		/// <summary>
		/// Adds the angles with no wrapping, so z can fall below 0 or pass 360; Unity's eulerAngles
		/// come back within 0 to 360.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles.x += xAngle;
			eulerAngles.y += yAngle;
			eulerAngles.z += zAngle;
		}
	}

	public class AudioSource : Behaviour { public void Play() => Console.WriteLine("play sound " + name); }
	public static class Debug { public static void Log(object message) => Console.WriteLine("log: " + message); }
	public static class Application { public static void OpenURL(string url) => Console.WriteLine("open URL " + url); }

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Ping
	{
		public Ping(string address) { }
		/// <summary>
		/// Never set here, so it stays false in this stub; Unity's Ping sets isDone once the ping
		/// finishes.
		/// </summary>
		public bool isDone;
	}

	/// <summary>Saved values, a "key value" line each in the text file named by file.</summary>
	public static class PlayerPrefs
	{
		public static string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Read() => (File.Exists(file) ? File.ReadAllLines(file) : new string[0])
			.Where(line => line.Contains(' ')).ToDictionary(line => line.Split(' ')[0], line => line.Substring(line.IndexOf(' ') + 1));

		public static bool HasKey(string key) => Read().ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
		public static string GetString(string key) => Read().TryGetValue(key, out string value) ? value : "";

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> values = Read();
			values[key] = value.ToString();
			File.WriteAllLines(file, values.Select(pair => pair.Key + " " + pair.Value));
		}
	}

	/// <summary>The player loop: frames of Step seconds that send Start and Update, resume coroutines and call Invoke'd methods.</summary>
	public static class Engine
	{
		public const float Step = 0.02f;
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<(MonoBehaviour script, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();

		/// <summary>Unloads the scene: a new one starts at time 0.</summary>
		public static void Clear()
		{
			scripts.Clear();
			invokes.Clear();
			routines.Clear();
			Time.time = 0;
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}

		public static void Frame()
		{
			Time.deltaTime = Step;
			Time.time += Step;
			foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.activeSelf && s.enabled).ToList())
			{
				if (!script.started)
					script.Send("Start");
				script.started = true;
				script.Send("Update");
			}
			var dueRoutines = routines.Where(r => r.at <= Time.time).ToList();
			routines.RemoveAll(dueRoutines.Contains);
			dueRoutines.ForEach(r => Resume(r.routine));
			var dueInvokes = invokes.Where(i => i.at <= Time.time).ToList();
			invokes.RemoveAll(dueInvokes.Contains);
			dueInvokes.ForEach(i => i.script.Send(i.method));
		}

		public static void Run(float seconds)
		{
			for (float passed = Step; passed < seconds + Step / 2; passed += Step)
				Frame();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		/// <summary>
		/// Empty in this stub; Unity resizes the image's RectTransform to the sprite's pixel size.
		/// </summary>
		public void SetNativeSize() { }
	}

	/// <summary>
	/// Has no onClick event in this stub, unlike Unity's Button; MenuScene keeps each button's
	/// handler itself.
	/// </summary>
	public class Button : Behaviour { }
	public class Text : Behaviour { public string text; }
}

namespace UnityEngine.Events { }

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Console.WriteLine("load scene " + sceneName);

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			LoadScene(sceneName);
			return new AsyncOperation();
		}
	}
}
