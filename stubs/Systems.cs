// Stand-in for Unity 4's engine services (UnityEngine.Time, Input, Screen, Application, PlayerPrefs, Resources,
// Debug, Physics, cameras, renderers, Animation, audio and NavMeshAgent). Plain: no renderer, sound card or
// navigation mesh is behind it; what a player would see or hear prints one line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }
	public enum ScreenOrientation { LandscapeLeft }
	public enum TouchPhase { Began, Moved, Ended }
	public enum KeyCode { Escape }

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time => (float)Engine.time;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation;
	}

	public struct Touch
	{
		public Vector3 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		public static Vector3 mousePosition => Engine.mousePosition;
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
		public static bool GetMouseButton(int button) => button == 0 && Engine.mouseHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && Engine.mouseUp;
		/// A key the host presses is down for one frame.
		public static bool GetKeyDown(string name) => Engine.keys.Contains(name.ToLowerInvariant());
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString());
		public static bool GetKey(string name) => GetKeyDown(name);
		public static int touchCount => Engine.touches.Count;
		public static Touch GetTouch(int index) => Engine.touches[index];
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel;
		/// The host loads the scene at the frame's end.
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void LoadLevel(int index) => Engine.pendingLevel = index;
		public static void CaptureScreenshot(string filename, int superSize) =>
			Debug.Log("Screenshot " + filename + " at " + Screen.width * superSize + "x" + Screen.height * superSize);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;
		static Dictionary<string, int> Prefs => prefs ??= File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();
		public static int GetInt(string key) => Prefs.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void Save() => File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value));
	}

	public static class Resources
	{
		/// A blank placeholder when the game's Resources folder, beside the build, holds a file of that name.
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type type)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			Object found = file.EndsWith(".prefab") ? new GameObject(path, false) : new Texture { name = path };
			return type.IsInstanceOfType(found) ? found : null;
		}
	}

	public class Texture : Object { }
	public class Sprite : Object { }
	public class Material { public Texture mainTexture; }
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class SkinnedMeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite; }

	/// A HUD texture placed at its viewport position, its pixel rectangle offset from there.
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition)
		{
			float x = transform.position.x * Screen.width + pixelInset.x, y = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= x && screenPosition.x <= x + pixelInset.width && screenPosition.y >= y && screenPosition.y <= y + pixelInset.height;
		}
	}

	/// An orthographic camera: a screen point becomes a ray along the camera's forward axis.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			Vector3 offset = new Vector3((position.x / Screen.width * 2 - 1) * w, (position.y / Screen.height * 2 - 1) * h, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
		}
	}

	/// A box centred on its object and sized by its scale.
	public class Collider : Component { public bool isTrigger; }
	public class CharacterController : Collider
	{
		public void Move(Vector3 motion) => transform.position += motion;
	}
	public class Collision { public GameObject gameObject; }
	public struct RaycastHit { public Collider collider; }

	public static class Physics
	{
		/// The nearest box of an active collider that the ray meets within the distance.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = default;
			foreach (Collider c in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
			{
				Vector3 centre = c.transform.position, size = c.transform.localScale;
				float near = 0, far = distance;
				for (int axis = 0; axis < 3; axis++)
				{
					float o = ray.origin[axis], d = ray.direction[axis], lo = centre[axis] - Math.Abs(size[axis]) / 2, hi = centre[axis] + Math.Abs(size[axis]) / 2;
					if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) far = -1; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far) { distance = near; hit.collider = c; }
			}
			return hit.collider != null;
		}
	}

	public class AnimationState
	{
		public float length = 1, speed = 1;
		internal double start;
	}

	/// Clips with lengths the host sets; one plays at a time, until length/speed has passed in scaled time.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		string playing;
		public void AddClip(string name, float length) => clips[name] = new AnimationState { length = length };
		public AnimationState this[string name] => clips.TryGetValue(name, out AnimationState state) ? state : null;
		public void Play(string name)
		{
			if (this[name] == null) return;
			if (!IsPlaying(name))
			{
				clips[name].start = Engine.time;
				Debug.Log(name + " plays on " + gameObject.name);
			}
			playing = name;
		}
		public bool IsPlaying(string name) => playing == name && Engine.time < clips[name].start + clips[name].length / clips[name].speed;
		public void Stop() => playing = null;
	}

	public class AudioClip : Object { public float length = 1; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, playOnAwake;
		bool on;
		double startedAt;
		public bool isPlaying => on && (loop || Engine.realtime < startedAt + clip.length);
		public void Play()
		{
			on = true;
			startedAt = Engine.realtime;
			Debug.Log("Sound: " + clip.name);
		}
		public void Stop() => on = false;
	}

	/// Walks its object straight to the destination at its speed while enabled.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		public bool pathPending, hasPath;
		public Vector3 velocity;
		Vector3 target;
		public Vector3 destination { get => target; set { target = value; hasPath = true; } }
		public float remainingDistance => hasPath ? Vector3.Distance(transform.position, target) : 0;
		void Update()
		{
			if (!hasPath) return;
			Vector3 way = target - transform.position;
			if (way.magnitude <= Math.Max(speed * Time.deltaTime, stoppingDistance))
			{
				if (stoppingDistance == 0) transform.position = target;
				hasPath = false;
				velocity = Vector3.zero;
			}
			else
			{
				velocity = way * (speed / way.magnitude);
				transform.position += velocity * Time.deltaTime;
			}
		}
	}
}
