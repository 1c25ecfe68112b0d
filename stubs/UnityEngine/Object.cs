// Stands in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform, MonoBehaviour): a plain stand-in for the engine, which cannot be had here.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object obj)
		{
			return (object) obj != null && !obj.destroyed;
		}

		public static bool operator ==(Object lhs, Object rhs)
		{
			return (object) lhs == (object) rhs || !lhs && !rhs;
		}

		public static bool operator !=(Object lhs, Object rhs)
		{
			return !(lhs == rhs);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component) original).gameObject;
			GameObject clone = source.Clone(null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Host.Awaken(clone.Hierarchy());
			if (original is GameObject)
				return clone;
			return clone.GetComponent(original.GetType());
		}

		public static void Destroy(Object obj)
		{
			if (!obj)
				return;
			// Removal happens at once here, whereas Unity waits until after the current Update
			// loop. Only a GameObject can be passed: a Component throws an invalid cast exception
			// here, while Unity would remove just that component.
			foreach (GameObject gameObject in ((GameObject) obj).Hierarchy())
			{
				gameObject.destroyed = true;
				foreach (Component component in gameObject.components)
					component.destroyed = true;
				Host.objects.Remove(gameObject);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject root = target as GameObject ?? ((Component) target).gameObject;
			foreach (GameObject gameObject in root.Hierarchy())
				gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Host.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform) components[0]; }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public static GameObject Find(string name)
		{
			return Host.objects.Find(gameObject => gameObject.name == name);
		}

		public Component AddComponent(System.Type componentType)
		{
			Component component = (Component) System.Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T) AddComponent(typeof(T));
		}

		public Component GetComponent(System.Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public Component GetComponent(string type)
		{
			return components.Find(component => component.GetType().Name == type);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T) GetComponent(typeof(T));
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			foreach (GameObject gameObject in Hierarchy())
				if (gameObject.GetComponent<T>())
					return gameObject.GetComponent<T>();
			return null;
		}

		internal IEnumerable<GameObject> Hierarchy()
		{
			yield return this;
			foreach (Transform child in transform.children)
				foreach (GameObject gameObject in child.gameObject.Hierarchy())
					yield return gameObject;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject clone = new GameObject(name);
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.rotation = transform.rotation;
			foreach (Component component in components)
				if (!(component is Transform))
					clone.components.Add(component.Copy(clone));
			foreach (Transform child in transform.children)
				child.gameObject.Clone(clone.transform);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Animation animation
		{
			get { return gameObject.animation; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Component GetComponent(System.Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy(GameObject owner)
		{
			Component copy = (Component) MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		internal Vector3 localPosition;

		public Quaternion rotation { get; set; }

		public Vector3 position
		{
			// The world position is the parent's position plus the local offset. The parent's
			// rotation and scale are ignored here, unlike in Unity, which applies both.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Host.Run(this, routine);
		}

		public void StartCoroutine_Auto(IEnumerator routine)
		{
			StartCoroutine(routine);
		}
	}
}
