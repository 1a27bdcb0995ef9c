// Stand-in for the Unity engine, which does not run here: only the members that src/ calls, acting
// as the engine does for them, and the engine's own part that the host (example/) drives through
// Engine: a frame loop on a simulated clock and a register of scenes built in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) {
				go.transform.Detach();
				go.MarkDestroyed();
			} else if (obj is Component c) {
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.Objects().SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();
			var array = Array.CreateInstance(type, found.Length);
			Array.Copy(found, array, found.Length);
			return (Object[])array;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.roots.Add(transform);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.Objects().FirstOrDefault(g => g.name == name);

		/// Calls the method of that name, public or private, on every component that has one.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var c in components.ToList()) {
				var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null) continue;
				received = true;
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
			if (!received) Console.WriteLine($"SendMessage {methodName} has no receiver!");
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			foreach (var c in components) c.destroyed = true;
			foreach (Transform child in transform) child.gameObject.MarkDestroyed();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Engine.Step(c);
			return c;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// Position only: nothing in src/ rotates or scales.
	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		private Transform _parent;
		public Vector3 localPosition;

		public Transform parent { get => _parent; set => SetParent(value); }
		public int childCount => children.Count;

		public Vector3 position {
			get => _parent == null ? localPosition : _parent.position + localPosition;
			set => localPosition = _parent == null ? value : value - _parent.position;
		}

		/// Keeps the world position, as the engine does by default.
		public void SetParent(Transform p)
		{
			var world = position;
			Detach();
			_parent = p;
			(p == null ? Engine.roots : p.children).Add(this);
			position = world;
		}

		internal void Detach() => (_parent == null ? Engine.roots : _parent.children).Remove(this);

		public void SetSiblingIndex(int index)
		{
			var list = _parent == null ? Engine.roots : _parent.children;
			list.Remove(this);
			list.Insert(Math.Min(index, list.Count), this);
		}

		public void Translate(Vector3 translation) => localPosition = localPosition + translation;

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
	}

	public static class Random
	{
		private static System.Random random = new System.Random();
		/// max is excluded.
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public class AsyncOperation
	{
		internal Action build;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			if (!Engine.scenes.TryGetValue(levelName, out var build)) {
				Console.WriteLine($"Scene '{levelName}' couldn't be loaded: it is not registered.");
				return null;
			}
			var op = new AsyncOperation { build = build };
			Engine.loads.Add(op);
			return op;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		/// The state it plays; the host reads it, as the engine's window would show it.
		public string state;
		public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
	}

	public class Sprite : Object
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	/// The host's side of the engine: the scene's objects, the simulated clock, the frame loop and
	/// the register of scenes that LoadLevelAdditiveAsync loads.
	public static class Engine
	{
		public static double time;
		private static int frame;
		internal static List<Transform> roots = new List<Transform>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static void Reset()
		{
			time = frame = 0;
			roots.Clear(); coroutines.Clear(); loads.Clear(); scenes.Clear();
		}

		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		/// Every object of the scene, parents before their children.
		public static IEnumerable<GameObject> Objects() => roots.ToList().SelectMany(Tree);

		private static IEnumerable<GameObject> Tree(Transform t) => t.children.ToList().SelectMany(Tree).Prepend(t.gameObject);

		/// One frame: scene activations, then Start of new behaviours, then the coroutines due.
		public static void Frame(double deltaTime = 0.02)
		{
			frame++;
			time += deltaTime;
			// A load requested in the last frame is read by now and waits for its activation.
			foreach (var op in loads) op.progress = 0.9f;
			foreach (var op in loads.Where(o => o.allowSceneActivation).ToList()) {
				loads.Remove(op);
				RunScript(op.build);
				op.progress = 1;
				op.isDone = true;
			}
			foreach (var b in Objects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()) {
				if (b.started || !b.enabled || b.destroyed) continue;
				b.started = true;
				var start = b.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				if (start != null) RunScript(() => start.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null));
			}
			foreach (var c in coroutines.ToList()) {
				if (c.frame == frame || c.resumeAt > time + 1e-9) continue;
				coroutines.Remove(c);
				Step(c);
			}
		}

		/// Runs frames until that many seconds of the clock have passed.
		public static void Run(double seconds)
		{
			double end = time + seconds;
			while (time < end - 1e-9) Frame();
		}

		internal static void Step(Coroutine c)
		{
			if (c.owner.destroyed) return;
			bool more = false;
			RunScript(() => more = c.routine.MoveNext());
			if (!more) return;
			c.resumeAt = c.routine.Current is WaitForSeconds w ? time + w.seconds : time;
			c.frame = frame;
			coroutines.Add(c);
		}

		/// As in the engine, an exception thrown by a script is printed and the loop goes on.
		internal static void RunScript(Action script)
		{
			try { script(); } catch (Exception e) { Console.WriteLine(e); }
		}
	}
}
