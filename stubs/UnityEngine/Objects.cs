// Stand-in for the game engine: objects, components, transforms, Instantiate and Destroy.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate(Object original) => Instantiate(original, ((GameObject)original).transform.position, ((GameObject)original).transform.rotation);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component, Component)>();
			var copy = Copy((GameObject)original, map, pairs);
			copy.name += "(Clone)";
			foreach (var (from, to) in pairs)
			{
				if (from is Transform t)
				{
					((Transform)to).position = t.position + position - ((GameObject)original).transform.position;
					((Transform)to).rotation = t.rotation;
					((Transform)to).localScale = t.localScale;
					continue;
				}
				for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = field.GetValue(from);
						field.SetValue(to, value is System.ICloneable c ? c.Clone() : value is Object o && map.TryGetValue(o, out var mapped) ? mapped : value);
					}
			}
			copy.transform.rotation = rotation;
			Engine.Wake(map.Values.OfType<GameObject>());
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			map[original] = copy;
			foreach (var component in original.components)
			{
				var added = copy.AddComponent(component.GetType());
				map[component] = added;
				pairs.Add((component, added));
			}
			foreach (var child in original.transform.children)
				Copy(child.gameObject, map, pairs).transform.SetParent(copy.transform);
			return copy;
		}

		public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		public Transform transform;
		public string tag = "Untagged";
		internal bool active = true, kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(System.Type type)
		{
			var component = (Component)System.Activator.CreateInstance(type);
			component.gameObject = this;
			if (component is Transform t)
			{
				components.Remove(transform);
				components.Insert(0, transform = t);
			}
			else
				components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() => InChildren<T>().FirstOrDefault();
		internal IEnumerable<T> InChildren<T>() => components.OfType<T>().Concat(transform.children.Where(c => c.gameObject.active).SelectMany(c => c.gameObject.InChildren<T>()));
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.InChildren<T>().ToArray();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
	}

	public class HideInInspector : System.Attribute
	{
	}
}
