// Stand-in for the Unity engine, not Unity itself: the scene, components, frames, input, screen, sound
// and resources, with only the members the game's scripts call and the few hooks its host needs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		public override string ToString() => name;

		/// <summary>Every T on active objects, in hierarchy order.</summary>
		public static T[] FindObjectsOfType<T>() => GameObject.Active(GameObject.roots).SelectMany(g => g.GetComponents<T>()).ToArray();
	}

	public class GameObject : Object
	{
		internal static readonly List<Transform> roots = new List<Transform>();
		readonly List<Component> components = new List<Component>();
		bool active = true;
		public Transform transform { get; }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			transform.parent = null;
			foreach (var type in components)
				AddComponent(type);
		}

		internal static IEnumerable<GameObject> Active(IEnumerable<Transform> level) => level.Where(t => t.gameObject.active).SelectMany(t => Active(t.children).Prepend(t.gameObject));

		/// <summary>The first active object of that name, in hierarchy order.</summary>
		public static GameObject Find(string name) => Active(roots).FirstOrDefault(g => g.name == name);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>() => Active(new[] { transform }).SelectMany(g => g.GetComponents<T>()).ToArray();
		public void SetActive(bool value) => active = value;

		/// <summary>Calls the method of that name, private ones too, on each behaviour of the object.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var behaviour in GetComponents<MonoBehaviour>())
				behaviour.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent
		{
			get => parentTransform;
			set
			{
				(parentTransform?.children ?? GameObject.roots).Remove(this);
				parentTransform = value;
				(parentTransform?.children ?? GameObject.roots).Add(this);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public static void print(object message) => Debug.Log(message);
		internal void Call(string methodName, params object[] args) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public class AudioClip : Object { }

	/// <summary>Stands in for the sound device: a play prints the source and its clip.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() => PlayOneShot(clip);
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + name + " " + clip);
		public void Stop() { }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>Reads Resources/path.txt beside the build output; null when there is none.</summary>
		public static Object Load(string path, Type type)
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Korean, Polish, Portuguese, Spanish, Unknown }

	public static class Application
	{
		/// <summary>Host hook: the level builders by name, as the build settings list the scenes.</summary>
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		/// <summary>Host hook: set by Quit; the host's loop ends on it.</summary>
		public static bool quit;
		static string nextLevel;
		public static string loadedLevelName { get; private set; }

		/// <summary>The machine's UI language (from LANG); Unknown when it is none of the enum's.</summary>
		public static SystemLanguage systemLanguage => Enum.TryParse(new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
		public static void LoadLevel(string name) => nextLevel = name;
		public static void Quit() => quit = true;

		/// <summary>Host hook: one frame. Update on the enabled behaviours of active objects; then, at the
		/// end of the frame, a level asked for is built and awoken; last, Start where it is still due.</summary>
		public static void Frame()
		{
			foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
				if (behaviour.enabled)
					behaviour.Call("Update");
			Input.down = null;
			if (nextLevel != null)
			{
				GameObject.roots.Clear();
				levels[loadedLevelName = nextLevel]();
				nextLevel = null;
				foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
					behaviour.Call("Awake");
			}
			foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
				if (behaviour.enabled && !behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
		}
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static KeyCode? down;
		/// <summary>Host hook: the key is down for the next frame.</summary>
		public static void Press(KeyCode key) => down = key;
		public static bool GetKeyDown(KeyCode key) => down == key;
		public static bool GetKeyDown(string name) => down?.ToString().ToLowerInvariant() == name;
	}

	public static class Screen
	{
		/// <summary>Set by the host, as the player's -screen-width and -screen-height.</summary>
		public static int width = 1080, height = 1920;
	}

	public static class Time
	{
		/// <summary>The host steps frames of 1/30 s.</summary>
		public static float deltaTime = 1f / 30;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}
}
