// Stand-in for the Unity engine's own part: scenes by name, the frame loop that calls the scripts'
// messages by name, input for the next frame, and the record of what each frame drew. Not the
// engine: a frame is a fixed step, physics only moves rigidbodies by their velocity, and triggers
// happen when the host says so.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Seconds of game time in one frame at a timeScale of 1.</summary>
		public const float Step = 0.02f;

		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>What the last frame's OnGUI drew, and the GUITextures shown, as "kind text" lines.</summary>
		public static readonly List<string> drawn = new List<string>();
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> nextDown = new HashSet<KeyCode>();
		public static string scene;
		/// <summary>Set once Application.Quit is called.</summary>
		public static bool quit;
		internal static string levelToLoad;
		/// <summary>The button, toolbar entry or slider value that the next frame's GUI takes.</summary>
		public static string click;
		public static float? slide;
		private static GameObject triggerObject;
		private static Collider triggerOther;
		private static string triggerMessage;

		public static void Register(string name, Action build) { scenes[name] = build; }

		/// <summary>Drops the current scene's objects and builds the named scene.</summary>
		public static void Load(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Console.Error.WriteLine("Level '" + name + "' couldn't be loaded: it is not a registered scene");
				return;
			}
			objects.Clear();
			scene = name;
			scenes[name]();
			Console.WriteLine("Loaded scene " + name);
		}

		public static GameObject Find(string name) { return objects.Find(o => o.name == name); }

		public static void KeyDown(KeyCode key) { nextDown.Add(key); }

		/// <summary>In the next frame, a collider by that name (a new one if the scene has none) enters or exits the object's trigger.</summary>
		public static void Trigger(string objectName, string colliderName, bool enter)
		{
			triggerObject = Find(objectName);
			GameObject other = Find(colliderName);
			triggerOther = (other != null ? other.GetComponent(typeof(Collider)) : null) as Collider;
			if (triggerOther == null)
			{
				triggerOther = new GameObject(colliderName).AddComponent<Collider>();
				objects.Remove(triggerOther.gameObject);
			}
			triggerMessage = enter ? "OnTriggerEnter" : "OnTriggerExit";
		}

		public static void Frame()
		{
			down.Clear();
			down.UnionWith(nextDown);
			nextDown.Clear();
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours(null))
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			foreach (MonoBehaviour b in Behaviours(null))
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (GameObject o in objects.FindAll(o => o.active))
			{
				Rigidbody body = o.GetComponent(typeof(Rigidbody)) as Rigidbody;
				if (body != null)
					o.transform.position = o.transform.position + body.velocity * Time.deltaTime;
			}
			if (triggerObject != null)
				foreach (MonoBehaviour b in Behaviours(triggerObject))
					Call(b, triggerMessage, triggerOther);
			triggerObject = null;
			Send("Update");
			Send("LateUpdate");
			// As in Unity, OnGUI runs for the input event, then for layout, then for repaint; the
			// repaint is what is kept.
			if (click != null || slide.HasValue)
				Send("OnGUI");
			if (click != null)
				Console.WriteLine("Nothing to press named " + click);
			click = null;
			slide = null;
			Send("OnGUI");
			drawn.Clear();
			foreach (GameObject o in objects.FindAll(o => o.active && o.GetComponent(typeof(GUITexture)) != null))
				drawn.Add("guitexture " + o.name);
			Send("OnGUI");
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				Load(name);
			}
		}

		/// <summary>Calls OnDrawGizmos on the scene's behaviours and returns what they drew.</summary>
		public static List<string> DrawGizmos()
		{
			Gizmos.drawn.Clear();
			Send("OnDrawGizmos");
			return Gizmos.drawn;
		}

		private static void Send(string message)
		{
			foreach (MonoBehaviour b in Behaviours(null))
				Call(b, message);
		}

		private static List<MonoBehaviour> Behaviours(GameObject only)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject o in objects)
				if (o.active && (only == null || o == only))
					foreach (Component c in o.components)
						if (c is MonoBehaviour)
							found.Add((MonoBehaviour)c);
			return found;
		}

		/// <summary>Calls a message by name, as Unity does; an exception is logged and the frame goes on.</summary>
		private static void Call(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				method.Invoke(b, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(b.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}
	}
}
