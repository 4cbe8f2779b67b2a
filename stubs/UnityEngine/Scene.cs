// Stands in for Unity's engine: the scene of live GameObjects and the frame step that sends the scripts' messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Scene {

		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		// A prefab stays out of the scene until it is instantiated
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false);
		}

		// Replaces the whole scene with the level's
		public static void Load(string level)
		{
			objects.Clear();
			destroys.Clear();
			touching.Clear();
			Application.levels[level]();
		}

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<Component> live = Components();
			foreach (Component c in live)
				if (c is MonoBehaviour b && !b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (Component c in live)
				Send(c, "Update");
			foreach (Component c in Components())
				if (c is Rigidbody2D body)
					body.Step(deltaTime);
			Triggers();
			GUI.labels.Clear();
			foreach (Component c in Components())
				Send(c, "OnGUI");
			foreach (var d in destroys)
				if (d.Value <= Time.time)
					objects.Remove(d.Key);
			destroys.RemoveAll(d => d.Value <= Time.time);
			string level = Application.levelToLoad;
			Application.levelToLoad = null;
			if (level != null)
				Load(level);
		}

		static List<Component> Components()
		{
			var all = new List<Component>();
			foreach (GameObject o in objects)
				all.AddRange(o.components);
			return all;
		}

		// Circles that begin to overlap tell both their objects
		static void Triggers()
		{
			var circles = Components().FindAll(c => c is CircleCollider2D).ConvertAll(c => (CircleCollider2D)c);
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < circles.Count; i++)
				for (int j = i + 1; j < circles.Count; j++)
				{
					CircleCollider2D a = circles[i], b = circles[j];
					Vector3 d = a.transform.position - b.transform.position;
					float r = a.radius + b.radius;
					if (d.x * d.x + d.y * d.y < r * r && now.Add((a, b)) && !touching.Contains((a, b)))
					{
						a.gameObject.SendMessage("OnTriggerEnter2D", b);
						b.gameObject.SendMessage("OnTriggerEnter2D", a);
					}
				}
			touching = now;
		}

		// Messages are found by name, public or private; an exception is logged and play goes on
		internal static void Send(Component c, string message, object value = null)
		{
			if (!(c is MonoBehaviour))
				return;
			MethodInfo method;
			if (!messages.TryGetValue((c.GetType(), message), out method))
				messages[(c.GetType(), message)] = method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				if (method != null)
					method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}
}
