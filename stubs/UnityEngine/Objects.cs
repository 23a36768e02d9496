// Stand-in for the Unity engine's object model (UnityEngine), written from what the game scripts
// and the start call; not Unity's code. Objects, components and transforms are plain C# objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Copies the whole hierarchy of a GameObject with every component's field values; references
		/// into the original point at the copy's matching objects, others stay shared.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be copied here; a component throws InvalidCastException, where
			// Unity copies the component's GameObject and returns the matching component.
			GameObject copy = ((GameObject)original).Copy(map);
			copy.name += "(Clone)";
			foreach (var pair in map)
			{
				if (!(pair.Key is Component from) || from is Transform) continue;
				for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
				{
					// Private fields are copied unless marked NonSerialized, unlike Unity, which
					// copies only the fields it serializes and leaves a clone's other private
					// fields at their initial values.
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (field.IsDefined(typeof(NonSerializedAttribute))) continue;
						object value = field.GetValue(from);
						field.SetValue(pair.Value, value is Object o && map.ContainsKey(o) ? map[o] : value);
					}
				}
			}
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			Engine.Wake(copy);
			return copy;
		}

		/// <summary>
		/// Removes a GameObject (with its children) or a component at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add(obj);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool template;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		/// <summary>
		/// Active up to the root, and in the scene: a template's hierarchy never is.
		/// </summary>
		internal bool live
		{
			get { return activeSelf && (transform.parent == null ? !template : transform.parent.gameObject.live); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Engine.Wake(this);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.live);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeSelf) return null;
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		internal GameObject Copy(Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localRotation = transform.localRotation;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component component in components.Where(c => !(c is Transform)))
			{
				map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(map).transform.Attach(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public Collider collider { get { return GetComponent<Collider>(); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// 0 before Awake, 1 awake, 2 started.
		/// </summary>
		[NonSerialized] internal int stage;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.time + time));
		}
	}

	/// <summary>
	/// World positions go through the parents' positions and scales; rotation is kept but not
	/// applied to children.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;

		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setting it keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				Attach(value);
				position = world;
			}
		}

		internal void Attach(Transform value)
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}

		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 offset = value - parentTransform.position, scale = parentTransform.lossyScale;
				localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = Quaternion.Multiply(localRotation, Quaternion.Euler(xAngle, yAngle, zAngle));
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}
}
