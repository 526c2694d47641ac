// Stand-in for the Unity engine, not Unity: the objects, components, message calls, frames, PlayerPrefs,
// audio and level loading that the scripts call, with only those members. There is no renderer, physics
// or sound device: the example passes trigger entries on, and sound and level loads are printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
		}

		public bool activeSelf { get; private set; } = true;

		// The stand-in has no parent objects, so an object is in the hierarchy when it is itself on.
		public bool activeInHierarchy => activeSelf;

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour) {
				StandInEngine.Add(behaviour);
			}
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (Component component in components.ToArray()) {
				received |= StandInEngine.Call(component, methodName, value);
			}
			if (!received) {
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke(string methodName, float time) {
			StandInEngine.Schedule(this, methodName, time);
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class Collider : Component {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip, float volumeScale) {
			Debug.Log("PlayOneShot " + clip.name + " at volume " + volumeScale);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Time {
		public static float timeScale { get; set; } = 1;

		public static float time { get; internal set; }
	}

	// Kept in memory for the run; a missing key reads 0 or "".
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) {
			return prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
		}

		public static void SetInt(string key, int value) {
			prefs[key] = value;
		}

		public static string GetString(string key) {
			return prefs.TryGetValue(key, out object value) && value is string text ? text : "";
		}

		public static void SetString(string key, string value) {
			prefs[key] = value;
		}

		public static void DeleteAll() {
			prefs.Clear();
		}
	}

	// Scenes are not written: a load is printed and its name kept; the caller goes on, as the load
	// happens after the frame in Unity.
	public static class Application {
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) {
			Debug.Log("LoadLevel " + name);
			loadedLevelName = name;
		}
	}

	// Not Unity's: the stand-in's own player loop. Awake runs when a behaviour is added, Start once
	// before its first Update, Update every frame while its object is on, and each Invoke'd method
	// once that much game time (scaled by Time.timeScale) has passed.
	public static class StandInEngine {
		const float frame = 0.02f;
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<(float time, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();

		// Starts a new scene with no objects and no level asked for.
		public static void NewScene() {
			behaviours.Clear();
			invokes.Clear();
			Application.loadedLevelName = null;
		}

		// Runs frames for the given seconds, at least one frame.
		public static void Run(float seconds) {
			for (int frames = Math.Max(1, (int)Math.Round(seconds / frame)); frames > 0; frames--) {
				Time.time += frame * Time.timeScale;
				List<MonoBehaviour> live = behaviours.FindAll(b => b.gameObject.activeInHierarchy);
				foreach (MonoBehaviour behaviour in live) {
					if (!behaviour.started) {
						behaviour.started = true;
						Call(behaviour, "Start", null);
					}
				}
				foreach (MonoBehaviour behaviour in live) {
					Call(behaviour, "Update", null);
				}
				foreach (var due in invokes.FindAll(i => i.time <= Time.time)) {
					invokes.Remove(due);
					Call(due.target, due.method, null);
				}
			}
		}

		internal static void Add(MonoBehaviour behaviour) {
			behaviours.Add(behaviour);
			Call(behaviour, "Awake", null);
		}

		internal static void Schedule(MonoBehaviour target, string method, float time) {
			invokes.Add((Time.time + time, target, method));
		}

		// Calls a method by name, private ones too, as Unity calls message methods.
		internal static bool Call(object target, string method, object value) {
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) {
				return false;
			}
			info.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { value });
			return true;
		}
	}
}
