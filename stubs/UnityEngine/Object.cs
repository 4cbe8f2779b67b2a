// Stands in for Unity's engine: objects, components, Instantiate and Destroy.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Copies a prefab into the scene; fields that point into the original point into the copy
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only GameObjects can be copied here. Unity also instantiates a single component,
			// which this cast rejects with an InvalidCastException.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { { source, copy }, { source.transform, copy.transform } };
			foreach (Component c in source.components)
				if (c != source.transform)
				{
					// The copy is shallow, so other objects stay shared with the original. A
					// started flag that is already true is copied too, so that clone never gets
					// Start, unlike Unity.
					Component k = (Component)c.MemberwiseClone();
					copies[c] = k;
					copy.components.Add(k);
				}
			foreach (Component k in copy.components)
				for (System.Type t = k.GetType(); t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(k);
						if (value != null && copies.ContainsKey(value))
							f.SetValue(k, copies[value]);
					}
			return copy;
		}

		// The object leaves the scene at the end of the frame in which t seconds have passed
		public static void Destroy(Object obj, float t = 0f)
		{
			// Only GameObjects can be destroyed here. Unity can also destroy a single component.
			Scene.destroys.Add(new KeyValuePair<GameObject, float>((GameObject)obj, Time.time + t));
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) : this(name, true) {}

		internal GameObject(string name, bool live)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (live)
				Scene.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public static GameObject Find(string name)
		{
			return Scene.objects.Find(o => o.name == name);
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				Scene.Send(c, methodName, value);
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component {}

	public class MonoBehaviour : Behaviour {

		internal bool started;
	}

	public class Transform : Component {

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 up { get { return rotation * Vector3.up; } }

		// Moves in the object's own space
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}
}
