// The host: plays the part of the Unity editor's Play button for the game in src/. It builds each scene as the
// editor would load it (only the objects that the scripts look up), steps frames of 1/30 s through the Unity
// stand-in in stubs/, follows each Application.LoadLevel, and feeds input from commands read one a line on
// standard input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Host
{
	static readonly string[] Scenes = { "Splash", "MainMenuScene", "DogSelection", "ModeSelection", "LevelSelection", "FreeModeScene", "Game" };

	static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Load(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length > 0) Do(a);
		}
		// Unity saves the preferences when the player quits.
		PlayerPrefs.Save();
	}

	static void Do(string[] a)
	{
		switch (a[0])
		{
			case "load":
				// Picking a level is the level selection screen's part, which src/ holds no script for.
				if (a.Length > 2) StaticVariables.levelId = int.Parse(a[2]);
				Load(Array.IndexOf(Scenes, a[1]));
				Frame();
				break;
			case "wait":
				for (int n = Frames(float.Parse(a[1])); n > 0; n--) Frame();
				break;
			case "key":
				Engine.keys.Add(a[1].ToLowerInvariant());
				Frame();
				break;
			case "click":
				// A player's click holds the button down for a tenth of a second.
				Drag(ScreenPoint(Find(a[1])), Vector3.zero, 0.1f, null);
				break;
			case "stick":
				Vector3 rest = ScreenPoint(Find("Joystick"));
				Drag(rest, new Vector3(float.Parse(a[1]) * Screen.width, float.Parse(a[2]) * Screen.height, 0), float.Parse(a[3]), a.Length > 4 ? Find(a[4]) : null);
				break;
			case "show":
				Show(a[1]);
				break;
			case "platform":
				Application.platform = a[1] == "android" ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
				break;
			case "hit":
				Hit(Find(a[1]), Find(a[2]));
				break;
			case "open":
				Find(a[1]).SetActive(true);
				break;
			default:
				Console.WriteLine("Unknown command: " + a[0]);
				break;
		}
	}

	static int Frames(float seconds) => (int)Math.Round(seconds / Engine.FrameTime);

	static void Frame()
	{
		Engine.Step();
		Engine.keys.Clear();
		if (Engine.pendingLevel == null) return;
		object level = Engine.pendingLevel;
		Engine.pendingLevel = null;
		Load(level is int index ? index : Array.IndexOf(Scenes, (string)level));
	}

	static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

	/// Presses at a point, holds the drag by an offset, and releases; a second finger may tap an object
	/// before the release (touches only).
	static void Drag(Vector3 at, Vector3 by, float seconds, GameObject tap)
	{
		Pointer(at, TouchPhase.Began);
		for (int n = Frames(seconds); n > 0; n--) Pointer(at + by, TouchPhase.Moved);
		if (tap != null)
		{
			Pointer(at + by, TouchPhase.Moved, new Touch { position = ScreenPoint(tap), phase = TouchPhase.Began, fingerId = 1 });
			Pointer(at + by, TouchPhase.Moved, new Touch { position = ScreenPoint(tap), phase = TouchPhase.Ended, fingerId = 1 });
		}
		Pointer(at + by, TouchPhase.Ended);
	}

	static void Pointer(Vector3 at, TouchPhase phase, params Touch[] others)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			Engine.touches.Add(new Touch { position = at, phase = phase });
			Engine.touches.AddRange(others);
		}
		else
		{
			Engine.mousePosition = at;
			Engine.mouseHeld = phase != TouchPhase.Ended;
		}
		Frame();
		Engine.touches.Clear();
	}

	/// Where a HUD object stands on the screen: a GUITexture at its viewport position, else as the HUD camera sees it.
	static Vector3 ScreenPoint(GameObject o)
	{
		Vector3 p = o.transform.position;
		if (o.GetComponent<GUITexture>()) return new Vector3(p.x * Screen.width, p.y * Screen.height, 0);
		Camera hud = GameObject.FindWithTag("HUDCamera").GetComponent<Camera>();
		p = p - hud.transform.position;
		float h = hud.orthographicSize, w = h * Screen.width / Screen.height;
		return new Vector3((p.x / w + 1) / 2 * Screen.width, (p.y / h + 1) / 2 * Screen.height, 0);
	}

	/// The physics' part: two active objects touch.
	static void Hit(GameObject a, GameObject b)
	{
		if (!a.activeInHierarchy || !b.activeInHierarchy) return;
		Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
		if (ca.isTrigger || cb.isTrigger)
		{
			a.SendMessage("OnTriggerEnter", cb);
			b.SendMessage("OnTriggerEnter", ca);
		}
		else
		{
			a.SendMessage("OnCollisionEnter", new Collision { gameObject = b });
			b.SendMessage("OnCollisionEnter", new Collision { gameObject = a });
		}
	}

	/// An object as the editor's inspector shows it, or a static such as StaticVariables.LookAtIndex.
	static void Show(string name)
	{
		GameObject o = Find(name);
		if (o == null)
		{
			string[] part = name.Split('.');
			Type type = typeof(GameManager).Assembly.GetType(part[0]) ?? typeof(Time).Assembly.GetType("UnityEngine." + part[0]);
			if (type == null || part.Length < 2)
			{
				Console.WriteLine(name + ": not in the scene");
				return;
			}
			object value = null;
			foreach (string member in part.Skip(1))
			{
				value = type.GetField(member)?.GetValue(value) ?? type.GetProperty(member)?.GetValue(value);
				type = value?.GetType();
			}
			Console.WriteLine(name + " = " + value);
			return;
		}
		Transform t = o.transform;
		string line = name + ": " + (o.activeInHierarchy ? "active" : "inactive") + ", position " + t.position
			+ ", heading " + t.eulerAngles.y.ToString("F0") + ", scale " + t.localScale;
		Renderer r = o.GetComponent<Renderer>();
		if (r is SpriteRenderer s && s.sprite) line += ", sprite " + s.sprite.name;
		else if (r && r.material.mainTexture) line += ", texture " + r.material.mainTexture.name;
		Console.WriteLine(line);
	}

	static void Load(int index)
	{
		if (index < 0)
		{
			Console.WriteLine("Scene couldn't be loaded: it is not in the build");
			return;
		}
		Console.WriteLine("Loading scene " + Scenes[index]);
		Engine.Clear();
		Application.loadedLevel = index;
		switch (Scenes[index])
		{
			case "Splash":
				Make("Splash").AddComponent<SplashScript>();
				break;
			case "DogSelection":
				Hud();
				Make("MainCamera", null, -2172.1f, -74.2f, -993.5f);
				DogSelection dogs = Make("DogSelection").AddComponent<DogSelection>();
				dogs.Back = Button("Back", -5, -4);
				dogs.Select = Button("Select", 0, -4);
				dogs.Forward = Button("Forward", 5, 0);
				dogs.Backward = Button("Backward", -5, 0);
				break;
			case "ModeSelection":
				Hud();
				FreeModeOrChallengeClickListeners modes = Make("ModeSelection").AddComponent<FreeModeOrChallengeClickListeners>();
				modes.FreeMode = Button("FreeMode", -3, 0);
				modes.Challenge = Button("Challenge", 3, 0);
				modes.Back = Button("Back", -5, -4);
				break;
			case "Game":
				Game.Build();
				break;
		}
	}

	internal static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
	{
		GameObject o = new GameObject(name) { tag = tag };
		if (parent) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		o.SetActive(active);
		return o;
	}

	/// The HUD camera, away from the world, with a named clip in each of AudioScript's fields.
	internal static void Hud()
	{
		GameObject hud = Make("HudCamera", null, 0, 500, 0, "HUDCamera");
		hud.AddComponent<Camera>();
		AudioScript audio = hud.AddComponent<AudioScript>();
		foreach (FieldInfo f in typeof(AudioScript).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(audio, new AudioClip { name = f.Name });
	}

	/// A sprite button before the HUD camera, x and y in its view's units from the centre.
	internal static GameObject Button(string name, float x, float y, GameObject parent = null)
	{
		GameObject b = Make(name, parent, x, 500 + y, 10, "Button");
		DialogButton button = b.AddComponent<DialogButton>();
		button.hasTexture = true;
		button.texture1 = new Sprite { name = name };
		button.texture2 = new Sprite { name = name + " pressed" };
		b.GetComponent<SpriteRenderer>().sprite = button.texture1;
		b.AddComponent<Collider>();
		return b;
	}
}
