/*
 * Drives the host as a separate process through Play.Run, one command per line, and asserts on
 * what it prints. That output holds "X plays on Y" from Animation.Play, "Sound: clip" from
 * AudioSource.Play, scene-loading lines and show lines. Every Run starts a new host in a new
 * temporary folder, so nothing carries between runs, while the commands inside one Run act on one
 * game. Shown picks the last line for a name, Position reads its x, y, z, Heading reads its whole
 * degrees, and Count counts whole trimmed lines.
 */
using System;
using Xunit;
using static Play;

public class GameTests
{
	[Fact]
	public void Level_start_dresses_the_chosen_dog_starts_the_music_and_lets_time_run()
	{
		// Game 1 is loaded again after the Pause click, and Shown takes the last match, so the
		// time scale checked belongs to the reloaded level. Three exact bgMusic lines are expected
		// across the three loads.
		string output = Run("load DogSelection", "click Forward", "load Game 1", "click Pause", "load Game 1", "show Model", "show Time.timeScale");
		Assert.EndsWith("texture GermanShepherdTexture_02", Shown(output, "Model"));
		Assert.Equal("Time.timeScale = 1", Shown(output, "Time.timeScale"));
		Assert.Equal(3, Count(output, "Sound: bgMusic"));
	}

	[Fact]
	public void Joystick_walks_turns_and_idles_with_the_camera_behind_and_above()
	{
		string output = Run("load Game 1", "stick 0 0.05 1", "show Player", "stick 0.05 0 1", "wait 2", "show Player", "show MainCamera");
		Assert.InRange(Position(output, "Player")[2], 0.7f, 2f);
		Assert.InRange(Heading(output, "Player"), 15, 30);
		Assert.Contains("Walk plays on Player", output);
		Assert.Contains("Idle plays on Player", output);
		// Index 2 of Position is z. The camera must sit 4 to 6 units above the dog, 9.5 to 10.5
		// units from it across the ground, and within 2 degrees of its heading.
		float[] dog = Position(output, "Player"), cam = Position(output, "MainCamera");
		Assert.InRange(cam[1] - dog[1], 4f, 6f);
		Assert.InRange(Math.Sqrt(Math.Pow(cam[0] - dog[0], 2) + Math.Pow(cam[2] - dog[2], 2)), 9.5, 10.5);
		Assert.Equal(Heading(output, "Player"), Heading(output, "MainCamera"), 2f);
	}

	[Fact]
	public void Joystick_speed_bands_and_the_pull_back()
	{
		// Three fresh runs: a small forward push, a larger one, and a backward push for half the
		// time. The backward run must end 8 to 11 units behind the start, far beyond either
		// forward run.
		string slow = Run("load Game 1", "stick 0 0.02 1", "show Player");
		string faster = Run("load Game 1", "stick 0 0.05 1", "show Player");
		string back = Run("load Game 1", "stick 0 -0.05 0.5", "show Player");
		Assert.InRange(Position(slow, "Player")[2], 0.2f, 0.35f);
		Assert.InRange(Position(faster, "Player")[2], 0.7f, 1.1f);
		Assert.InRange(Position(back, "Player")[2], -11f, -8f);
	}

	[Fact]
	public void Jump_plays_while_moving_and_is_ignored_standing_still()
	{
		// A standing jump prints no Jump line. A jump during a walk must play, and Idle must be
		// the last line printed.
		string standing = Run("load Game 1", "click Jump", "wait 1");
		Assert.DoesNotContain("Jump plays", standing);
		string moving = Run("load Game 1", "platform android", "stick 0 0.05 1 Jump", "show StaticVariables.isHorseMoving", "wait 1.2");
		Assert.Contains("Jump plays on Player", moving);
		Assert.Contains("StaticVariables.isHorseMoving = False", moving);
		Assert.EndsWith("Idle plays on Player", moving.TrimEnd());
	}

	[Fact]
	public void Pause_clicks_then_stops_time_and_opens_its_panel()
	{
		string output = Run("load Game 1", "click Pause", "wait 0.1", "show Controls", "show Pause", "show PausePanel", "show Time.timeScale");
		// IndexOf compares first occurrences, so the click sound must print before the Paused
		// line. A missing Paused line gives -1 and fails the check.
		Assert.True(output.IndexOf("Sound: buttonClick") < output.IndexOf("Paused"));
		Assert.StartsWith("Controls: inactive", Shown(output, "Controls"));
		Assert.StartsWith("Pause: inactive", Shown(output, "Pause"));
		Assert.StartsWith("PausePanel: active", Shown(output, "PausePanel"));
		Assert.Equal("Time.timeScale = 0", Shown(output, "Time.timeScale"));
	}

	[Fact]
	public void Attack_on_space_uses_the_side_camera_then_goes_back_to_idle()
	{
		// The camera lines are shown once during the attack and again 2 seconds later. By then
		// Shown's last match must find the cameras swapped back.
		string output = Run("load Game 1", "key space", "show SideCamera", "show MainCamera", "wait 2", "show SideCamera", "show MainCamera");
		Assert.Contains("SideCamera: active", output);
		Assert.Contains("MainCamera: inactive", output);
		Assert.True(output.IndexOf("Attack plays on Player") < output.IndexOf("Sound: AttackClip"));
		Assert.StartsWith("SideCamera: inactive", Shown(output, "SideCamera"));
		Assert.StartsWith("MainCamera: active", Shown(output, "MainCamera"));
		Assert.Contains("Idle plays on Player", output.Split("AttackClip")[1]);
	}

	[Fact]
	public void Attack_catches_the_thief_circles_the_camera_and_completes_level_three()
	{
		string output = Run("load Game 3", "stick 0 0.05 2", "show Player", "click Attack", "wait 2", "show MainCamera", "wait 1", "show MainCamera",
			"show LevelComplete", "wait 4", "show ThiefCaught", "show Thief", "show LevelComplete");
		Assert.InRange(Position(output, "Player")[2], 1f, 2f);
		Assert.Contains("Attack plays on Player", output);
		Assert.Contains("Fight Idle plays on Player", output);
		Assert.Contains("LevelComplete: inactive", output);
		Assert.StartsWith("ThiefCaught: active", Shown(output, "ThiefCaught"));
		Assert.StartsWith("Thief: inactive", Shown(output, "Thief"));
		Assert.StartsWith("LevelComplete: active", Shown(output, "LevelComplete"));
		// Only show lines print "MainCamera: ", so parts 1 and 2 begin with the two shows taken a
		// second apart. Different lines mean the camera moved between them.
		string[] cameraShows = output.Split("MainCamera: ");
		Assert.NotEqual(cameraShows[1].Split('\n')[0], cameraShows[2].Split('\n')[0]);
	}

	[Fact]
	public void Attack_catches_the_criminal_on_level_five_and_the_killer_on_level_six()
	{
		string criminal = Run("load Game 5", "click Attack", "wait 5.5", "show CriminalCaught", "show Criminal", "show LevelComplete");
		string killer = Run("load Game 6", "click Attack", "wait 5.5", "show KillerCaught", "show Killer", "show LevelComplete");
		Assert.StartsWith("CriminalCaught: active", Shown(criminal, "CriminalCaught"));
		Assert.StartsWith("Criminal: inactive", Shown(criminal, "Criminal"));
		Assert.StartsWith("KillerCaught: active", Shown(killer, "KillerCaught"));
		Assert.StartsWith("Killer: inactive", Shown(killer, "Killer"));
		Assert.StartsWith("LevelComplete: active", Shown(criminal, "LevelComplete"));
		Assert.StartsWith("LevelComplete: active", Shown(killer, "LevelComplete"));
	}

	[Fact]
	public void Bag_opens_its_message_points_to_the_police_and_completes_at_its_destination()
	{
		// The first BagDes hit comes before the bag is held, and LevelComplete is still inactive
		// after 5 seconds. Only the second BagDes hit, after the bag, completes the level 1.1
		// seconds later.
		string output = Run("load Game 1", "hit Player BagDes", "hit Player Bag", "show BagToPolice", "show Controls", "wait 0.1", "show Arrow",
			"wait 5", "show BagToPolice", "show Controls", "show LevelComplete", "hit Player BagDes", "wait 1.1", "show LevelComplete");
		Assert.Contains("BagToPolice: active", output);
		Assert.Contains("Controls: inactive", output);
		Assert.Equal(22, Heading(output, "Arrow"));
		Assert.StartsWith("BagToPolice: inactive", Shown(output, "BagToPolice"));
		Assert.StartsWith("Controls: active", Shown(output, "Controls"));
		Assert.Contains("LevelComplete: inactive", output);
		Assert.StartsWith("LevelComplete: active", Shown(output, "LevelComplete"));
	}

	[Fact]
	public void Terrorists_count_once_each_and_the_third_ends_level_nine()
	{
		// terrorist1 is hit twice, yet the counter reads 1, so the repeat is not counted.
		// LevelComplete is inactive right after the third hit and active 3 seconds later.
		string output = Run("load Game 9", "hit Player terrorist1", "show TerrorMsg", "show terrorist2", "wait 6", "show TerrorMsg", "show Controls",
			"hit Player terrorist1", "show GameManager.Instance.TerrorCounter", "hit Player terrorist2", "wait 6", "hit Player terrorist3", "show LevelComplete", "wait 3", "show LevelComplete");
		Assert.Contains("TerrorMsg: active", output);
		Assert.Contains("terrorist2: active", output);
		Assert.StartsWith("TerrorMsg: inactive", Shown(output, "TerrorMsg"));
		Assert.StartsWith("Controls: active", Shown(output, "Controls"));
		Assert.Contains("GameManager.Instance.TerrorCounter = 1", output);
		Assert.Contains("LevelComplete: inactive", output);
		Assert.StartsWith("LevelComplete: active", Shown(output, "LevelComplete"));
	}

	[Fact]
	public void Bomb_chain_counts_each_bomb_and_level_eight_completes_at_three()
	{
		// After two bombs and 2 seconds, LevelComplete is still inactive. The third bomb makes
		// Counter 3 and completes the level 1.1 seconds later.
		string output = Run("load Game 8", "hit Player Magnetic", "show bombObj", "hit Player PlasticBomb", "wait 2", "show LevelComplete",
			"hit Player OldTimerBomb", "show GameManager.Instance.Counter", "wait 1.1", "show LevelComplete");
		Assert.Contains("bombObj: active", output);
		Assert.Contains("LevelComplete: inactive", output);
		Assert.Contains("GameManager.Instance.Counter = 3", output);
		Assert.StartsWith("LevelComplete: active", Shown(output, "LevelComplete"));
	}

	[Fact]
	public void Only_the_suspicious_bag_matching_BgId_completes_the_level()
	{
		// Sus_Bag1 leaves Marker1 inactive and does not complete the level. Sus_Bag2 shows
		// Marker2, plays Attack and completes it.
		string output = Run("load Game 10", "hit Player Sus_Bag1", "wait 1.1", "show Marker1", "show LevelComplete", "hit Player Sus_Bag2", "show Marker2", "wait 1.1", "show LevelComplete");
		Assert.Contains("Marker1: inactive", output);
		Assert.Contains("LevelComplete: inactive", output);
		Assert.Contains("Marker2: active", output);
		Assert.Contains("Attack plays on Player", output);
		Assert.StartsWith("LevelComplete: active", Shown(output, "LevelComplete"));
	}

	[Fact]
	public void Card_gun_identity_and_bomb_objectives_lead_to_their_ends()
	{
		// Four separate runs, one per objective. In the bomb run LevelComplete is inactive at 1.5
		// seconds and active by 2.
		string card = Run("load Game 4", "hit Player CardDes", "hit Player card", "show CardObj", "show CardToShow", "wait 0.1", "show Arrow", "hit Player CardDes", "wait 1.1", "show LevelComplete");
		Assert.Contains("CardObj: active", card);
		Assert.Contains("CardToShow: active", card);
		Assert.Equal(22, Heading(card, "Arrow"));
		Assert.StartsWith("LevelComplete: active", Shown(card, "LevelComplete"));
		string gun = Run("load Game 7", "hit Player GunDes", "hit Player Ak47", "show GunMessage", "show guntoShow", "show GunToHide", "hit Player GunDes", "wait 1.1", "show LevelComplete");
		Assert.Contains("GunMessage: active", gun);
		Assert.Contains("guntoShow: active", gun);
		Assert.Contains("GunToHide: inactive", gun);
		Assert.StartsWith("LevelComplete: active", Shown(gun, "LevelComplete"));
		string identity = Run("load Game 6", "hit Player ThiefIdentity", "show KillerObj", "wait 0.1", "show Arrow");
		Assert.Contains("KillerObj: active", identity);
		Assert.Equal(346, Heading(identity, "Arrow"));
		string bomb = Run("load Game 2", "hit Player Bomb", "wait 1.5", "show LevelComplete", "wait 0.5", "show LevelComplete");
		Assert.Contains("Attack plays on Player", bomb);
		Assert.Contains("LevelComplete: inactive", bomb);
		Assert.StartsWith("LevelComplete: active", Shown(bomb, "LevelComplete"));
	}

	[Fact]
	public void Level_complete_acts_once_a_level_and_its_buttons_load_their_scenes()
	{
		// The level is completed twice in one run: isGameOver is True after the first completion
		// and False after the reload. Count matches exact lines, and only one "Sound: buttonClick"
		// is expected although both Next and mainMenu are clicked.
		string output = Run("load Game 1", "hit Player Bag", "hit Player BagDes", "wait 1.1", "show GameConstants.isGameOver", "click Next",
			"load Game 1", "show GameConstants.isGameOver", "hit Player Bag", "hit Player BagDes", "wait 1.1", "click mainMenu");
		Assert.Contains("GameConstants.isGameOver = True", output);
		Assert.Contains("GameConstants.isGameOver = False", output);
		Assert.True(output.IndexOf("Loading scene LevelSelection") < output.IndexOf("Loading scene MainMenuScene"));
		Assert.Equal(1, Count(output, "Sound: buttonClick"));
	}

	[Fact]
	public void Level_failed_restarts_the_level_or_goes_to_the_main_menu()
	{
		// Restart must reload a Game scene with levelId still 4, and the MainMenu load must be the
		// last line printed. Two click sounds are expected for the two clicks.
		string output = Run("load Game 4", "open LevelFailed", "click Restart", "show StaticVariables.levelId", "open LevelFailed", "click MainMenu");
		Assert.Equal(2, Count(output, "Loading scene Game"));
		Assert.Contains("StaticVariables.levelId = 4", output);
		Assert.EndsWith("Loading scene MainMenuScene", output.TrimEnd());
		Assert.Equal(2, Count(output, "Sound: buttonClick"));
	}

	[Fact]
	public void Deer_flees_from_the_dog_and_dies_to_an_attack()
	{
		string fled = Run("load Game 1", "wait 8", "show Deer", "wait 1", "show Deer");
		// Count finds the last Deer line twice only if both shows printed the same line. The deer
		// must therefore stand still between 8 and 9 seconds, more than 50 units from the origin
		// across the ground.
		Assert.Equal(2, Count(fled, Shown(fled, "Deer")));
		float[] at = Position(fled, "Deer");
		Assert.True(Math.Sqrt(at[0] * at[0] + at[2] * at[2]) > 50);
		Assert.True(fled.IndexOf("Run plays on Deer") < fled.LastIndexOf("Idle plays on Deer"));
		// An attack followed by a hit on the deer plays its death clip, sets LookAtIndex to 1,
		// adds a ragdoll clone and removes the deer within 2 seconds.
		string output = Run("load Game 1", "click Attack", "hit Player Deer", "wait 0.1", "show StaticVariables.LookAtIndex", "show Prisoner_Ragdoll(Clone)", "wait 2", "show Deer");
		Assert.Contains("Sound: DeerDeathClip", output);
		Assert.Contains("StaticVariables.LookAtIndex = 1", output);
		Assert.Contains("Prisoner_Ragdoll(Clone): active", output);
		Assert.Equal("Deer: not in the scene", Shown(output, "Deer"));
	}

	[Fact]
	public void Dog_sniffs_a_bomb_once_and_the_bomb_goes()
	{
		// SniffBomb is hit twice, yet the last LookAtIndex shown is 1, and after the waits the
		// bomb is gone from the scene.
		string output = Run("load Game 1", "hit Player SniffBomb", "wait 1", "hit Player SniffBomb", "wait 1.6", "show StaticVariables.LookAtIndex", "wait 1", "show SniffBomb", "show StaticVariables.LookAtIndex");
		Assert.Contains("Smell plays on Player", output);
		Assert.Equal("StaticVariables.LookAtIndex = 1", Shown(output, "StaticVariables.LookAtIndex"));
		Assert.Equal("SniffBomb: not in the scene", Shown(output, "SniffBomb"));
	}

	[Fact]
	public void Goal_counts_a_bag_and_arrows_turn_toward_their_level_targets()
	{
		// Three runs: a Bag hitting Goal sets LookAtIndex to 1, and the arrow and the player must
		// face the exact headings 14 and 18.
		string goal = Run("load Game 1", "hit Bag Goal", "show StaticVariables.LookAtIndex");
		Assert.Equal("StaticVariables.LookAtIndex = 1", Shown(goal, "StaticVariables.LookAtIndex"));
		string arrow = Run("load Game 5", "show Arrow");
		Assert.Equal(14, Heading(arrow, "Arrow"));
		string bombArrow = Run("load Game 10", "hit Player Sus_Bag2", "wait 0.1", "show Player");
		Assert.Equal(18, Heading(bombArrow, "Player"));
	}

	[Fact]
	public void F_captures_a_screenshot_at_four_times_the_screen()
	{
		// CaptureScreenshot logs the screen size times superSize: 1280*4 = 5120 by 720*4 = 2880.
		string output = Run("load Game 1", "key f");
		Assert.Contains("Screenshot Screenshot.png at 5120x2880", output);
	}
}
