// Stand-in for Unity's scene objects (GameObject, Component, Transform, Behaviour, MonoBehaviour),
// its messages (SendMessage, BroadcastMessage) and its player loop (Awake, Start, Update,
// coroutines). Engine is this stand-in's own small API for the host: load the scene, run frames,
// clear the world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	public class GameObject
	{
		public string name;
		bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes: the behaviours of an object turned on wait for the next
		/// Engine.Frame for Awake, while Unity runs Awake during SetActive(true).
		/// </summary>
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			// The component is only registered; its Awake and Start come in the next Engine.Frame,
			// whereas Unity calls Awake inside AddComponent on an active object.
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			Engine.components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) => Send(methodName, null, false, options, false);
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) => Send(methodName, value, true, options, false);
		public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) => Send(methodName, null, false, options, true);

		void Send(string methodName, object value, bool hasValue, SendMessageOptions options, bool children)
		{
			bool received = false;
			foreach (var target in children ? Descendants() : new[] { this })
				foreach (var component in target.components.ToArray())
					received |= Engine.Call(component, methodName, value, hasValue);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		IEnumerable<GameObject> Descendants()
		{
			yield return this;
			foreach (var child in transform.children.ToArray())
				foreach (var go in child.gameObject.Descendants())
					yield return go;
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name { get => gameObject.name; set => gameObject.name = value; }
		public Rigidbody2D rigidbody2D => gameObject.GetComponent<Rigidbody2D>();
		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, value, options);
		public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.BroadcastMessage(methodName, options);
	}

	/// <summary>Hierarchy by translation only: the world position is the parent's plus the local one. Enumerates its children.</summary>
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Setting the parent keeps the world position, as in Unity.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);

		public Coroutine StartCoroutine(string methodName)
		{
			var method = Engine.Find(GetType(), methodName, 0);
			return Engine.StartRoutine(this, (IEnumerator)method.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (var routine in Engine.routines.Where(r => r.owner == this && r.name == methodName))
				routine.done = true;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator body;
		internal int frame;
		internal double until;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>The host's side of the engine: load the built scene, run frames, clear the world.</summary>
	public static class Engine
	{
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static int frameCount;

		/// <summary>Unity's scene load: Awake on all, then Start on all, in creation order.</summary>
		public static void Load()
		{
			foreach (var behaviour in Active())
				Awake(behaviour);
			foreach (var behaviour in Active())
				StartOnce(behaviour);
		}

		/// <summary>One frame: Start for new components, Update, then the waiting coroutines.</summary>
		public static void Frame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.elapsed += deltaTime;
			foreach (var behaviour in Active())
			{
				Awake(behaviour);
				// Start runs here, as in Load, on disabled behaviours too; Unity calls Start only
				// once a script is enabled.
				StartOnce(behaviour);
			}
			foreach (var behaviour in Active().Where(b => b.enabled))
				Call(behaviour, "Update", null, false);
			foreach (var routine in routines.ToArray())
			{
				if (!routine.owner.gameObject.activeInHierarchy)
					routine.done = true;
				if (!routine.done && frameCount > routine.frame && Time.elapsed >= routine.until)
					Step(routine);
			}
			routines.RemoveAll(r => r.done);
			Input.EndFrame();
		}

		public static void Clear()
		{
			components.Clear();
			routines.Clear();
			Time.elapsed = 0;
			Input.EndFrame();
		}

		static IEnumerable<MonoBehaviour> Active() => components.OfType<MonoBehaviour>().Where(b => b.gameObject.activeInHierarchy).ToArray();

		static void Awake(MonoBehaviour behaviour)
		{
			if (behaviour.awoken) return;
			behaviour.awoken = true;
			Call(behaviour, "Awake", null, false);
		}

		static void StartOnce(MonoBehaviour behaviour)
		{
			if (behaviour.started) return;
			behaviour.started = true;
			Call(behaviour, "Start", null, false);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
		{
			var routine = new Coroutine { owner = owner, body = body, name = name };
			routines.Add(routine);
			Step(routine);
			return routine;
		}

		/// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds simulated seconds; a WWW is done already.</summary>
		static void Step(Coroutine routine)
		{
			if (!routine.body.MoveNext())
			{
				routine.done = true;
				return;
			}
			routine.frame = frameCount;
			routine.until = routine.body.Current is WaitForSeconds wait ? Time.elapsed + wait.seconds : 0;
		}

		internal static MethodInfo Find(Type type, string name, int parameters)
		{
			if (!methods.TryGetValue((type, name, parameters), out var method))
			{
				for (var t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				methods[(type, name, parameters)] = method;
			}
			return method;
		}

		/// <summary>Calls a message method by name, public or private, with its one argument or none.</summary>
		internal static bool Call(Component component, string name, object value, bool hasValue)
		{
			var method = Find(component.GetType(), name, hasValue ? 1 : 0) ?? Find(component.GetType(), name, hasValue ? 0 : 1);
			if (method == null) return false;
			var arguments = method.GetParameters().Length == 1 ? new[] { value } : null;
			Run(() => method.Invoke(component, arguments));
			return true;
		}

		static void Run(Action action)
		{
			try { action(); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}
}
