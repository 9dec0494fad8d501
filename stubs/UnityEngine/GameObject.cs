// Stand-in for the Unity engine's GameObject and Transform (Unity is not available here): objects
// built by the host, their components, activation, Find and SendMessage.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag { get; set; } = "Untagged";

		public Transform transform { get; }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			EngineHost.objects.Add(this);
		}

		// Awake runs at once on an active object, else on its first activation.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (activeInHierarchy)
				EngineHost.Awake(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault(c => !c.destroyed);
		}

		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy)
				foreach (GameObject obj in EngineHost.objects.ToList().Where(o => o.activeInHierarchy))
					obj.components.ToList().ForEach(EngineHost.Awake);
		}

		// Calls the method on each component that has it, public or not, with the argument if it
		// takes one.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToList())
				if (!component.destroyed)
					EngineHost.Call(component, methodName, value);
		}

		// Only objects active in the hierarchy are found.
		public static GameObject Find(string name)
		{
			return EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public sealed class Transform : Component, IEnumerable
	{
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				mParent?.children.Remove(this);
				mParent = value;
				mParent?.children.Add(this);
			}
		}

		// Enumerating a transform gives its children in order.
		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}
}
