// Stand-in for the Unity engine, not part of the product: objects and their components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject
	{
		static readonly List<GameObject> all = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		public string tag;
		public Transform transform;

		public GameObject()
		{
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		/// <summary>
		/// Any tag works here, and an unknown one just matches nothing; Unity throws for a tag not
		/// defined in its tag manager.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(go => go.tag == tag).ToArray();
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(System.Type type) => gameObject.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);

		// Turns in the object's own space, by degrees.
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
	}

	public class Light : Component { public float intensity = 1; }
	public class Renderer : Component { public Material material = new Material(); }
	public class Material { public Color color; }
}
