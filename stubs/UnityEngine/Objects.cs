// Stand-in for the Unity engine, not Unity itself: objects, components and transforms, with only
// the members that the scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// The object and its children leave the scene at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.doomed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

		// Itself first, then everything below it.
		public T[] GetComponentsInChildren<T>() =>
			components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public Collider collider => gameObject.collider;
		public Rigidbody rigidbody => gameObject.rigidbody;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	// Unity sends its messages (Awake, Start, Update, OnGUI, OnTrigger...) by name: see Engine.
	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		private Vector3 worldPosition;
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 eulerAngles;

		// World space; the children move with it.
		public Vector3 position
		{
			get => worldPosition;
			set
			{
				Vector3 step = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children)
					child.position += step;
			}
		}

		// Keeps the world position, as Unity does.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulers)
		{
			eulerAngles += eulers;
		}
	}
}
