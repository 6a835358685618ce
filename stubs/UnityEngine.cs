// A plain stand-in for the Unity engine (UnityEngine), which can't be had here: one global scene
// of named objects, the script callbacks, coroutines, scaled time, PlayerPrefs and scene loading,
// with only the members that the game's scripts, the example and the tests call. Engine is the
// host's side: the build list, the frames, the held key, and what is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			// Any non-null reference is true here, unlike Unity, where a destroyed object also
			// tests false.
			return (object)o != null;
		}

		public static Object Instantiate(Object original)
		{
			// Gives a new empty object named with (Clone) and no components, unlike Unity, which
			// copies the original with its components.
			return new GameObject(original.name + "(Clone)");
		}
	}

	public class GameObject : Object
	{
		public GameObject parent;
		public bool activeSelf = true;
		public List<Component> components = new List<Component>();

		public GameObject(string name, GameObject parent = null)
		{
			this.name = name;
			this.parent = parent;
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (parent == null || parent.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			// Only an exact name matches, unlike Unity, which also takes a path with slashes.
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Refresh();
		}

		public void SetActiveRecursively(bool value)
		{
			foreach (GameObject o in Engine.objects)
			{
				for (GameObject up = o; up != null; up = up.parent)
				{
					if (up == this)
						o.activeSelf = value;
				}
			}
			Engine.Refresh();
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the named method, private too, on each script of the object, with the value
		/// converted to the type it takes.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method == null)
					continue;
				received = true;
				ParameterInfo[] parameters = method.GetParameters();
				if (parameters.Length == 1 && value == null)
				{
					Engine.Print("Failed to call function " + methodName + " of class " + script.GetType().Name + ": it requires a value");
					continue;
				}
				Engine.Invoke(script, method, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) });
			}
			if (!received)
				Engine.Print("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, wasActive;

		public void StartCoroutine(IEnumerator routine)
		{
			// The coroutine keeps running if its object is deactivated, until the next load clears
			// it, unlike Unity, which stops it.
			Engine.Step(new Engine.Routine { body = routine });
		}

		internal void Call(string callback)
		{
			MethodInfo method = GetType().GetMethod(callback, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (method != null)
				Engine.Invoke(this, method, null);
		}
	}

	public static class Engine
	{
		public static List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static List<string> printed = new List<string>();
		public static KeyCode? held;
		public static bool quit;
		internal static int pending = -1;
		static bool building;
		static int frame;
		static List<Routine> routines = new List<Routine>();

		internal class Routine
		{
			public IEnumerator body;
			public double wait;
			public int frame;
		}

		public static void Print(string line)
		{
			printed.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>
		/// Every object goes and the scene is built anew; then its active scripts wake.
		/// </summary>
		public static void Load(int index)
		{
			// Objects are dropped without OnDisable or OnDestroy, unlike Unity, which calls both
			// when a scene unloads.
			objects.Clear();
			routines.Clear();
			pending = -1;
			Application.loadedLevel = index;
			building = true;
			scenes[index].build();
			building = false;
			Refresh();
		}

		/// <summary>
		/// One frame: a requested load, Awake and OnEnable of what became active, Start, Update,
		/// then the coroutines that wait.
		/// </summary>
		public static void Frame(float seconds)
		{
			if (pending >= 0)
				Load(pending);
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Refresh();
			List<MonoBehaviour> active = Scripts().Where(s => s.gameObject.activeInHierarchy).ToList();
			// Start runs on disabled scripts too, unlike Unity, which waits until the script is
			// enabled.
			foreach (MonoBehaviour script in active.Where(s => !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			foreach (MonoBehaviour script in active.Where(s => s.enabled && s.gameObject.activeInHierarchy))
				script.Call("Update");
			foreach (Routine routine in routines.ToList())
			{
				if (routine.frame == frame)
					continue;
				routine.wait -= Time.deltaTime;
				if (routine.wait <= 1e-6)
					Step(routine);
			}
			held = null;
		}

		/// <summary>
		/// Awake once and OnEnable each time a script's object becomes active.
		/// </summary>
		internal static void Refresh()
		{
			if (building)
				return;
			foreach (MonoBehaviour script in Scripts())
			{
				bool active = script.gameObject.activeInHierarchy;
				// OnEnable here ignores the script's enabled flag, unlike Unity, which skips it
				// for a disabled script.
				if (active && !script.wasActive)
				{
					script.wasActive = true;
					if (!script.awoken)
					{
						script.awoken = true;
						script.Call("Awake");
					}
					script.Call("OnEnable");
				}
				script.wasActive = active;
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		internal static void Invoke(object target, MethodInfo method, object[] arguments)
		{
			try
			{
				method.Invoke(target, arguments);
			}
			catch (TargetInvocationException e)
			{
				Print(e.InnerException.ToString());
			}
		}

		/// <summary>
		/// Runs a coroutine up to its next yield and keeps it while it has more.
		/// </summary>
		internal static void Step(Routine routine)
		{
			routines.Remove(routine);
			try
			{
				if (!routine.body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Print(e.ToString());
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.wait = wait == null ? 0 : wait.seconds;
			routine.frame = frame;
			routines.Add(routine);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key)
		{
			int value;
			return Engine.prefs.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Engine.prefs[key] = value;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName
		{
			get { return Engine.scenes[loadedLevel].name; }
		}

		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Engine.scenes.FindIndex(s => s.name == name));
		}

		public static void LoadLevelAsync(int index)
		{
			LoadLevel(index);
		}

		public static void LoadLevelAsync(string name)
		{
			LoadLevel(name);
		}

		public static void Quit()
		{
			Engine.Print("Application.Quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Engine.Print("OpenURL " + url);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return Engine.held == key;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return GetKey(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print(Convert.ToString(message));
		}
	}

	public static class Mathf
	{
		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// A blank placeholder named by its path.
		/// </summary>
		public static Object Load(string path)
		{
			// Never null, unlike Unity, which returns null for a path with no asset.
			return new Object { name = path };
		}
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public struct Vector3
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Engine.Print("play " + clip.name);
		}

		public void Stop()
		{
			Engine.Print("stop " + clip.name);
		}

		public void Pause()
		{
			Engine.Print("pause " + clip.name);
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Engine.Print("play " + oneShot.name);
		}
	}

	public class GUITexture : Behaviour
	{
	}

	public class GUIText : Behaviour
	{
		public string text;
	}
}
