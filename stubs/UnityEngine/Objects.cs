// Stand-in for the Unity engine's objects and components: only the members the game's scripts and
// the example host call. Not the engine: nothing is rendered or simulated beyond what Engine does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Clones a component's object, with its components, as a new scene object named "name(Clone)".</summary>
		public static Object Instantiate(Object original)
		{
			// A GameObject argument throws on this cast, and children are not copied; Unity's
			// Instantiate also takes GameObjects and copies the whole hierarchy.
			Component component = (Component)original;
			GameObject clone = new GameObject(component.name + "(Clone)");
			foreach (Component c in component.gameObject.components)
			{
				if (c is Transform)
					continue;
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform.position = component.transform.position;
			clone.transform.rotation = component.transform.rotation;
			return clone.GetComponent(original.GetType());
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		/// <summary>Creates the object in the current scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent(typeof(Renderer)) as Renderer; } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		/// <summary>This object's own components of the type first, then its children's, depth first.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = components.FindAll(type.IsInstanceOfType);
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren(type));
			return found.ToArray();
		}

		/// <summary>
		/// Only this object's flag changes and its children stay active, while Unity makes them
		/// inactive in the hierarchy too.
		/// </summary>
		public void SetActive(bool value) { active = value; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent(typeof(Rigidbody)) as Rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public ParticleEmitter particleEmitter { get { return GetComponent(typeof(ParticleEmitter)) as ParticleEmitter; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.components.Find(c => c.GetType().Name == type); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			// The link serves only GetComponentsInChildren; a child's position does not follow its
			// parent here, as it does in Unity.
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		/// <summary>Unity's log, written to standard error so it does not bury the display.</summary>
		public static void print(object message) { Console.Error.WriteLine(message); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Collider : Component { }

	public class GUITexture : Component { }

	public enum ParticleRenderMode { Billboard, HorizontalBillboard, VerticalBillboard }

	public class ParticleRenderer : Renderer
	{
		public ParticleRenderMode particleRenderMode;
	}

	public class ParticleEmitter : Component
	{
		public float minEnergy, maxEnergy, minSize, maxSize, minEmission, maxEmission;
	}

	public class EllipsoidParticleEmitter : ParticleEmitter { }

	public class Material : Object
	{
		public int passCount = 1;

		public bool SetPass(int pass) { return true; }
	}

	public class Texture : Object
	{
		public int width = 128, height = 64;
	}

	public class GUISkin : Object { }
}
