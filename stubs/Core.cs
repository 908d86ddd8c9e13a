// Stand-in for the Unity 4 engine's object model and frame loop (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, coroutines). Unity is not rebuilt: this is a plain replacement that lets
// the game's scripts run under the host in example/, which drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		/// A destroyed object tests false, as in Unity.
		public static implicit operator bool(Object o) => o != null && !o.destroyed;
		public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add((obj, Engine.time + t));
		/// Places a copy of a prefab's object in the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unlike Unity, which copies every component and child of the original, the copy gets
			// only a fresh Transform and the original's tag; an original that is not a GameObject
			// fails the cast here.
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = ((GameObject)original).tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name) : this(name, true) { }
		/// An object outside the scene, such as a prefab from Resources.
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) Engine.objects.Add(this);
		}
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only flips the flag: Unity's SetActive also calls OnEnable or OnDisable on the scripts,
		/// which this stub never does.
		/// </summary>
		public void SetActive(bool value) => active = value;
		public Animation animation => GetComponent<Animation>();
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy) return null;
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				found = found ?? child.gameObject.GetComponentInChildren<T>();
			return found;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(need.type.IsInstanceOfType)) AddComponent(need.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}
		/// Calls the method of that name on each script of the object, public or not.
		public void SendMessage(string methodName, object value)
		{
			// A method name that no script has is passed over in silence here, where Unity's
			// default SendMessage logs an error for a message with no receiver.
			foreach (Behaviour b in components.OfType<Behaviour>().ToList()) Engine.Call(b, methodName, value);
		}
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: turning it on or off calls no OnEnable or OnDisable here, unlike Unity.
		/// </summary>
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		/// Runs the routine to its first yield at once; the frame loop resumes it.
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });
		public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => parentTransform;
			// Keeps localPosition, so the world position moves with the new parent; Unity's parent
			// setter keeps the world position instead.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
		public Transform GetChild(int index) => children[index];
		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 point) => rotation = Quaternion.LookRotation(point - position);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	/// The editor's player, as the host drives it: the scene's objects, one frame at a time, and the input of that frame.
	public static class Engine
	{
		public const float FrameTime = 1f / 30;
		/// Scaled time (what WaitForSeconds counts) and real time (what sounds play in).
		internal static double time, realtime;
		public static object pendingLevel;
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		static bool mouseWasHeld;
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static readonly List<Touch> touches = new List<Touch>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double wake; public int frame; }

		internal static bool mouseDown => mouseHeld && !mouseWasHeld;
		internal static bool mouseUp => !mouseHeld && mouseWasHeld;

		public static void Step()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			realtime += FrameTime;
			// Unity calls Awake as soon as a component is added to an active object; this stub
			// waits for the next Step.
			Run("Awake", b => !b.awoken, b => b.awoken = true);
			Run("Start", b => !b.started, b => b.started = true);
			Run("Update", b => b.started, null);
			foreach (Routine r in routines.ToList())
				if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame < frame && time >= r.wake - 1e-6) { routines.Remove(r); Resume(r); }
			Run("LateUpdate", b => b.started, null);
			foreach (var d in doomed.ToList())
				if (time >= d.at - 1e-6) { doomed.Remove(d); Remove(d.obj); }
			mouseWasHeld = mouseHeld;
		}

		/// Empties the scene, as a scene load does; statics and Time.timeScale stay.
		public static void Clear()
		{
			foreach (GameObject o in objects.ToList()) Remove(o);
			routines.Clear();
			doomed.Clear();
		}

		public static IEnumerable<GameObject> Objects => objects;

		static void Run(string method, Func<Behaviour, bool> due, Action<Behaviour> mark)
		{
			foreach (GameObject o in objects.ToList())
				foreach (Behaviour b in o.components.OfType<Behaviour>().ToList())
					if (o.activeInHierarchy && b.enabled && !b.destroyed && due(b))
					{
						mark?.Invoke(b);
						Call(b, method);
					}
		}

		internal static void Call(Behaviour b, string method, params object[] args)
		{
			if (!methods.TryGetValue((b.GetType(), method), out MethodInfo m))
				methods[(b.GetType(), method)] = m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		internal static void Resume(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return;
			}
			catch (Exception e) { Report(e); return; }
			r.frame = frame;
			r.wake = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			routines.Add(r);
		}

		/// Prints a script's exception as Unity's console does; the frame goes on.
		static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n')[0]);

		static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is Component c) c.gameObject.components.Remove(c);
			if (!(o is GameObject g)) return;
			objects.Remove(g);
			foreach (Component part in g.components) part.destroyed = true;
			foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
		}
	}
}
