// Stand-in for the Unity engine (UnityEngine): scene objects, components and behaviours.
// Only the members the game calls, keeping the state the game relies on; the player
// (player/) builds the scenes and drives the frame loop.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject;
			// Anything other than a GameObject comes back as the same object, not a copy; Unity
			// clones any object.
			if (source == null) return original;
			GameObject copy = source.Copy();
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		// The objects of the loaded scene, in the order they were made.
		public static readonly List<GameObject> scene = new List<GameObject>();

		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;
		public readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public Component GetComponent(string typeName)
		{
			return components.Find(c => c.GetType().Name == typeName);
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(type, found);
			return found.ToArray();
		}

		public Component GetComponentInChildren(Type type)
		{
			Component[] found = GetComponentsInChildren(type);
			return found.Length > 0 ? found[0] : null;
		}

		void Collect(Type type, List<Component> found)
		{
			found.AddRange(components.FindAll(type.IsInstanceOfType));
			foreach (Transform child in transform.children)
				child.gameObject.Collect(type, found);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				if (!(component is MonoBehaviour)) continue;
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null) continue;
				received = true;
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return scene.Find(g => g.active && g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return scene.Find(g => g.active && g.tag == tag);
		}

		// A copy with the same components' kinds and the same children, for Instantiate.
		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components)
			{
				if (component is Transform) continue;
				// Only each component's type is copied, and its fields keep their initial values;
				// Unity's Instantiate also copies the component field values.
				copy.AddComponent(component.GetType());
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy().transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		// The old engine API: a component's "active" is its game object's.
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

		public Animation animation { get { return (Animation)gameObject.GetComponent(typeof(Animation)); } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public Component GetComponent(string typeName) { return gameObject.GetComponent(typeName); }

		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }

		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field: moving a parent does not move its children, unlike Unity, where a child's
		/// world position follows its parent.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
