// The Game scene, which the ten levels share, as the host loads it: only the objects that the scripts look up,
// each named as its tag or field. The dog starts at the origin facing +z; the HUD stands away from the world.
using UnityEngine;
using static Host;

static class Game
{
	/// <summary>
	/// Host.Load calls this after Engine.Clear; scripts are only created and wired here, and their
	/// Awake and Start run on the host's next frame, after every field below is set.
	/// </summary>
	internal static void Build()
	{
		Hud();
		GameObject player = Make("Player", tag: "Player");
		player.AddComponent<CharacterController>();
		Animation clips = player.AddComponent<Animation>();
		foreach (string clip in new[] { "Idle", "Walk", "Run", "Jump", "Fight Idle" }) clips.AddClip(clip, 1);
		clips.AddClip("Attack", 1.5f);
		clips.AddClip("Smell", 2);
		Make("Model", player).AddComponent<SkinnedMeshRenderer>();
		// A child of the dog at local (0, 2, 0), so it rides 2 above the dog and turns with it.
		lookAt arrow = Make("Arrow", player, 0, 2, 0).AddComponent<lookAt>();
		lookAtBomb bombArrow = player.AddComponent<lookAtBomb>();
		// The frame loop skips disabled behaviours, so the bomb arrow stays still until a script
		// turns it on; its TargetBomb is chosen below.
		bombArrow.enabled = false;
		player.AddComponent<ScreenShotsScript>().Player = player;

		GameObject mainCamera = Make("MainCamera", null, 0, 5, -10);
		Camera cam = mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<SmoothFollowCS>().target = player.transform;
		CameraRotation circling = mainCamera.AddComponent<CameraRotation>();
		circling.target = player.transform;
		// Off until a catch; while on, it swings the camera round the dog each frame.
		circling.enabled = false;
		GameObject sideCamera = Make("SideCamera", null, 5, 2, 0, active: false);
		sideCamera.AddComponent<Camera>();

		GameObject controls = Make("Controls");
		// A GUITexture, so x and y are screen fractions: on a 1000 by 600 screen the host's
		// ScreenPoint gives (150, 90).
		GameObject joystick = Make("Joystick", controls, 0.15f, 0.15f);
		joystick.AddComponent<GUITexture>().pixelInset = new Rect(-64, -64, 128, 128);
		PlayerJoyStickMouse stick = joystick.AddComponent<PlayerJoyStickMouse>();
		stick.player = player.transform;
		stick.MainCamera = mainCamera;
		joystick.AddComponent<MultiresolutionObject>();
		// Under Controls, so hiding Controls hides both; Controls is at the origin, so Attack's
		// world position is Button's (5, 497, 10).
		GameObject attack = Button("Attack", 5, -3, controls);
		GameObject jump = Button("Jump", 3, -3, controls);
		ClickListeners listeners = player.AddComponent<ClickListeners>();
		listeners.player = player.transform;
		listeners.Controls = controls;
		listeners.Jump = jump;
		listeners.Pause = Button("Pause", 6, 4);
		listeners.PauseObj = Make("PausePanel", active: false);

		// The objectives, tagged as FootballScript reads them.
		GameObject bag = Trigger("Bag", 0, 10);
		GameObject bagDes = Trigger("BagDes", 10, 20, active: false);
		GameObject card = Trigger("card", -10, 10);
		Trigger("CardDes", -10, 20);
		Trigger("Bomb", 20, 0);
		GameObject magnetic = Trigger("Magnetic", 10, 30);
		GameObject plastic = Trigger("PlasticBomb", 20, 30);
		GameObject oldTimer = Trigger("OldTimerBomb", 30, 30);
		// The three share the tag terrorist; only the first starts active, and the other two go to
		// FootballScript and GameManager below.
		GameObject terrorist1 = Trigger("terrorist1", -20, 30, "terrorist");
		GameObject terrorist2 = Trigger("terrorist2", -30, 30, "terrorist", false);
		GameObject terrorist3 = Trigger("terrorist3", -40, 30, "terrorist", false);
		foreach (GameObject terrorist in new[] { terrorist1, terrorist2, terrorist3 }) terrorist.AddComponent<terror_Status>();
		GameObject ak47 = Trigger("Ak47", 30, 10);
		GameObject gunDes = Trigger("GunDes", 30, 20);
		// id 1 and 2 give Sus_Bag1 at (-10, 0, -10) and Sus_Bag2 at (-20, 0, -10), both tagged
		// Sus_Bag, with Status equal to id; BgId 2 below matches the second.
		for (int id = 1; id <= 2; id++)
		{
			GameObject suspicious = Trigger("Sus_Bag" + id, -10 * id, -10, "Sus_Bag");
			suspicious.AddComponent<BagId_Status>().Status = id;
			Make("Marker" + id, suspicious, 0, 1, 0, active: false);
		}
		GameObject identity = Trigger("ThiefIdentity", -20, 0);
		GameObject police = Make("Police", null, 10, 0, 25);
		GameObject thief = Agent("Thief", 0, 20, "Untagged");
		GameObject criminal = Agent("Criminal", 5, 20, "criminal");
		GameObject killer = Agent("Killer", -5, 20, "killer");

		FootballScript football = player.AddComponent<FootballScript>();
		football.PoliceMan = police;
		football.Killer = killer;
		football.PlasticBomb = plastic;
		football.OLdTimerBomb = oldTimer;
		football.TArgetTerror2 = terrorist2;
		football.TargetTerror3 = terrorist3;
		football.GunDes = gunDes;
		football.LevelToEnd = bagDes;

		// The guide arrows' first targets, as each level's scene would set them.
		int level = StaticVariables.levelId;
		// levelId is read once, while the scene is built, so the host sets it before loading:
		// level 3 aims at the thief, 5 at the criminal, 6 at ThiefIdentity, and any other level,
		// e.g. 4, at the bag.
		arrow.Target = (level == 3 ? thief : level == 5 ? criminal : level == 6 ? identity : bag).transform;
		arrow.evidence = card.transform;
		// Level 9 aims it at terrorist1, 7 at Ak47, and any other level at Magnetic.
		bombArrow.TargetBomb = (level == 9 ? terrorist1 : level == 7 ? ak47 : magnetic).transform;

		AttackButtonScript attacks = Make("AttackManager").AddComponent<AttackButtonScript>();
		attacks.AttackButton = attack;
		attacks.Button = attack;
		attacks.SideCamera = sideCamera;
		attacks.MainCamera = mainCamera;
		attacks.cam = cam;
		attacks.Player = player;
		attacks.Thief = thief;
		attacks.ThiefToHide = thief;
		// Each caught version waits inactive at its agent's spot, 20 ahead of the dog.
		attacks.ThiefT0Show = Make("ThiefCaught", null, 0, 0, 20, active: false);
		attacks.CriminalTohide = criminal;
		attacks.CriminalToShow = Make("CriminalCaught", null, 5, 0, 20, active: false);
		attacks.KillerToHide = killer;
		attacks.KillerToShow = Make("KillerCaught", null, -5, 0, 20, active: false);

		// GameManager.Start puts BagToPolice, TerrorMsg, bombObj, GunMessage, KillerObj and
		// CardObj into the list its Update reads every frame, so all six must be set here.
		GameManager manager = Make("GameManager").AddComponent<GameManager>();
		manager.Civilians = Make("Civilians");
		manager.AniArrow = Make("AniArrow");
		manager.AttackButton = attack;
		manager.buttons = controls;
		manager.Lady = Make("Lady", active: false);
		manager.BagToPolice = Make("BagToPolice", active: false);
		manager.BagDestination = police;
		manager.BagToShowAfterCollide = Make("BagToShowAfterCollide", player, 0, 1, 0, active: false);
		manager.TerrorMsg = Make("TerrorMsg", active: false);
		manager.terror2 = terrorist2;
		manager.terror3 = terrorist3;
		manager.bombObj = Make("bombObj", active: false);
		manager.GunMessage = Make("GunMessage", active: false);
		manager.guntoShow = Make("guntoShow", player, 0, 1, 0, active: false);
		manager.GunToHide = Make("GunToHide");
		manager.KillerObj = Make("KillerObj", active: false);
		manager.CardToShow = Make("CardToShow", player, 0, 1, 0, active: false);
		manager.CardObj = Make("CardObj", active: false);
		manager.BgId = 2;

		// Starts hidden; GameManager.ShowLevelComplete turns it on 1 s after the level's first
		// completion call.
		GameObject complete = Make("LevelComplete", active: false);
		GameCompletionClickListeners completion = complete.AddComponent<GameCompletionClickListeners>();
		completion.Next = Button("Next", 2, 1, complete);
		completion.mainMenu = Button("mainMenu", -2, 1, complete).GetComponent<DialogButton>();
		manager.LevelComplete = complete;
		GameObject failed = Make("LevelFailed", active: false);
		GameFailerClickListeners failure = failed.AddComponent<GameFailerClickListeners>();
		failure.Restart = Button("Restart", 2, -1, failed);
		failure.MainMenu = Button("MainMenu", -2, -1, failed);

		// A deer 40 from the dog, its flee points beyond the 50 at which it takes fright.
		GameObject deer = Trigger("Deer", 0, 40);
		deer.AddComponent<NavMeshAgent>().speed = 10;
		deer.AddComponent<SkinnedMeshRenderer>();
		Animation deerClips = deer.AddComponent<Animation>();
		deerClips.AddClip("Run", 1);
		deerClips.AddClip("Idle", 10);
		DeerBehaviour behaviour = deer.AddComponent<DeerBehaviour>();
		behaviour.Source = player;
		behaviour.Arrow = Make("DeerArrow", player, 0, 3, 0);
		behaviour.Dead = deer;
		behaviour.DeadParent = deer;
		behaviour.mNavMeshAgent = deer.GetComponent<NavMeshAgent>();
		behaviour.Target = new Transform[6];
		// Angle i runs 0 to 5 in radians, with x = 60 cos i and z = 60 + 10 sin i, so point 0 is
		// (60, 0, 60) and point 3 about (-59.4, 0, 61.4); every point lies between z 50 and 70.
		for (int i = 0; i < 6; i++) behaviour.Target[i] = Make("FleePoint" + i, null, (float)(60 * System.Math.Cos(i)), 0, (float)(60 + 10 * System.Math.Sin(i))).transform;

		GameObject sniff = Make("SniffBomb", null, 15, 0, 5);
		sniff.AddComponent<Collider>();
		sniff.AddComponent<BombScript>();
		Trigger("Goal", 0, -20).AddComponent<GoalScript>().Arrow = Make("GoalArrow", player, 0, 2.5f, 0);
	}

	/// <summary>
	/// Every objective stands on the ground at y 0, tagged with its own name unless a tag is given;
	/// its trigger collider makes the hit command send OnTriggerEnter.
	/// </summary>
	static GameObject Trigger(string name, float x, float z, string tag = null, bool active = true)
	{
		GameObject o = Make(name, null, x, 0, z, tag ?? name, active);
		o.AddComponent<Collider>().isTrigger = true;
		return o;
	}

	static GameObject Agent(string name, float x, float z, string tag)
	{
		GameObject o = Make(name, null, x, 0, z, tag);
		o.AddComponent<NavMeshAgent>();
		return o;
	}
}
