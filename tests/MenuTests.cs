/*
 * Drives the host through its menu scenes via Play. It checks scene loads, exact counts of click
 * and music lines, the printed layout of buttons, and a pref the splash saves to PlayerPrefs.txt
 * in the run's folder.
 */
using System.IO;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void Splash_sets_the_pref_and_loads_scene_one_a_tenth_of_a_second_later()
	{
		// RunIn with a known folder lets the test read PlayerPrefs.txt after the host exits. With
		// no load command, the run starts from the scene the host opens first.
		string folder = Directory.CreateTempSubdirectory("dog").FullName;
		string output = RunIn(folder, "wait 0.05", "show StaticVariables.levelId", "wait 0.1");
		// The show at 0.05 seconds must print before the MainMenuScene load, which has happened by
		// 0.15 seconds.
		Assert.True(output.IndexOf("StaticVariables.levelId") < output.IndexOf("Loading scene MainMenuScene"));
		Assert.Contains("showsplashadd=1", File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt")));
	}

	[Fact]
	public void Dog_selection_steps_between_three_dogs_and_moves_the_camera()
	{
		string output = Run("load DogSelection", "show Backward", "click Forward", "wait 2", "show MainCamera",
			"click Forward", "wait 0.1", "show Forward", "show StaticVariables.DogId", "click Backward", "show Backward", "click Select", "load DogSelection", "click Back");
		Assert.Contains("Sound: bgMusic", output);
		Assert.Contains("Backward: inactive", output);
		Assert.InRange(Position(output, "MainCamera")[0], -2212.2f, -2200f);
		Assert.Contains("Forward: inactive", output);
		Assert.Contains("StaticVariables.DogId = 3", output);
		Assert.StartsWith("Backward: active", Shown(output, "Backward"));
		// Forward, Forward, Backward, Select and Back make the five expected click sounds.
		Assert.Equal(5, Count(output, "Sound: buttonClick"));
		Assert.True(output.IndexOf("Loading scene LevelSelection") < output.LastIndexOf("Loading scene MainMenuScene"));
	}

	[Fact]
	public void Mode_menu_buttons_and_escape_go_to_their_scenes()
	{
		string output = Run("load ModeSelection", "click FreeMode", "load ModeSelection", "click Challenge",
			"load ModeSelection", "click Back", "load ModeSelection", "key escape");
		Assert.Contains("Loading scene FreeModeScene", output);
		Assert.Contains("Loading scene LevelSelection", output);
		Assert.Equal(2, Count(output, "Loading scene DogSelection"));
		// Three click sounds are expected for the four actions, and four bgMusic lines for the
		// four loads.
		Assert.Equal(3, Count(output, "Sound: buttonClick"));
		Assert.Equal(4, Count(output, "Sound: bgMusic"));
	}

	[Fact]
	public void Buttons_follow_the_screen_aspect_press_ease_and_answer_touches_on_android()
	{
		string output = Run("load DogSelection", "show Forward", "click Forward", "show Forward", "wait 1", "show Select",
			"platform android", "click Forward", "show StaticVariables.DogId");
		// 960x640 against 1280x720: x and width grow by 640/960*1280/720.
		Assert.Contains("Forward: active, position (5.93, 500.00, 10.00), heading 0, scale (1.19, 1.00, 1.00), sprite Forward", output);
		// Released, it eases back from the pressed size.
		Assert.DoesNotContain("scale (1.19, 1.00, 1.00)", Shown(output, "Forward"));
		Assert.Contains("Select: active, position (0.00, 496.00, 10.00), heading 0, scale (1.19, 1.00, 1.00), sprite Select", output);
		// DogId 3 means the click given on android still moved the selection forward from the
		// second dog.
		Assert.Contains("StaticVariables.DogId = 3", output);
		Assert.Equal(2, Count(output, "Sound: buttonClick"));
	}
}
