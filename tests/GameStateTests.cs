/*
 * Calls the game's classes inside the test process and reads the results from three places:
 * console lines printed through Debug.Log, PlayerPrefs.txt, and static fields. All three are
 * shared by the whole process. Frames advance only when a test calls Engine.Step.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// Calls into the game's own classes in this process; Unity's loop is stepped by hand.
public class GameStateTests
{
	[Fact]
	public void Sound_codes_play_their_clips_and_sound_off_plays_nothing_but_the_stop()
	{
		// Debug.Log writes to Console, and AudioSource.Play logs "Sound: " followed by the clip
		// name, so this writer collects the clips in the order they play.
		var printed = new StringWriter();
		Console.SetOut(printed);
		AudioScript audio = new GameObject("HudCamera").AddComponent<AudioScript>();
		// Each AudioClip field gets a clip named after the field, so the log names the field that
		// played, e.g. "Sound: walkClip".
		foreach (var field in typeof(AudioScript).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(audio, new AudioClip { name = field.Name });
		Engine.Step();
		// By the expected string, codes 0 to 9, 11 and 12 print one clip each. Between them, -1,
		// 10 and the second 0 print only bgMusic.
		foreach (int code in new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 11, 12, -1, 10, 0 }) audio.playMusic(code);
		audio.playButtonClickSound();
		audio.stopWalkingSound();
		audio.playMusic(6);
		Assert.Equal("RoarClip ShortAttackClip eatingClip DeerDeathClip AnimalAttackClip trotClip walkClip runClip singleWheenClip crashClip ElementGetClip AttackClip bgMusic buttonClick walkClip",
			string.Join(" ", printed.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Replace("Sound: ", ""))));

		StaticVariables.soundsEnabled = false;
		audio.playMusic(12);
		audio.playButtonClickSound();
		audio.playMusic(-2);
		StaticVariables.soundsEnabled = true;
		// Everything after the last walkClip was printed with sounds off, so that text must hold
		// no Sound line.
		Assert.DoesNotContain("Sound", printed.ToString().Split("walkClip").Last());
		// isPlaying is true only while the source is on and either looping or still inside its
		// clip's length.
		Assert.False(audio.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void A_disabled_button_answers_no_mouse_click()
	{
		var printed = new StringWriter();
		Console.SetOut(printed);
		GameObject b = new GameObject("Button");
		b.transform.position = new Vector3(0, 0, 10);
		b.AddComponent<Collider>();
		DialogButton button = b.AddComponent<DialogButton>();
		button.cam = new GameObject("HudCamera").AddComponent<Camera>();
		button.SetDisable(true);
		int clicks = 0;
		button.TouchDown_Click_Event += sender => clicks++;
		button.TouchUp_Click_Event += sender => clicks++;
		// At the screen centre the offset in ScreenPointToRay is zero (640/1280*2-1 = 0). The ray
		// therefore runs from the camera's position along its forward axis.
		Engine.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		foreach (bool held in new[] { false, true, false })
		{
			Engine.mouseHeld = held;
			Engine.Step();
		}
		Engine.Clear();
		// The release came over the pressed button, and neither event ran.
		Assert.Contains("pAUSE CLICK", printed.ToString());
		Assert.Equal(0, clicks);
	}

	[Fact]
	public void Ads_off_is_saved_at_once_and_resets_clear_only_their_state()
	{
		// Save writes the relative PlayerPrefs.txt into the current directory, so the file checks
		// below read this fresh folder.
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory("dog").FullName);
		UserPrefs prefs = UserPrefs.sharedInstance();
		Assert.Same(prefs, UserPrefs.sharedInstance());
		Assert.Contains("rateus=0", File.ReadAllText("PlayerPrefs.txt"));
		GameConstants.DisableAds();
		Assert.False(GameConstants.isAdsEnabled);
		Assert.Contains("removeads=1", File.ReadAllText("PlayerPrefs.txt"));
		Assert.False(GameConstants.isRestoreButtonDisabled());
		PlayerPrefs.SetInt("unlocked", 1);
		// SetInt does not save, so this check reads the in-memory prefs rather than the file.
		Assert.True(GameConstants.isRestoreButtonDisabled());

		GameConstants.isGameOver = GameConstants.isMissionFailed = true;
		GameConstants.totalCash = 7;
		GameConstants.Reset();
		Assert.False(GameConstants.isGameOver || GameConstants.isMissionFailed);
		Assert.Equal(7, GameConstants.totalCash);
		StaticVariables.LookAtIndex = 4;
		StaticVariables.levelId = 6;
		StaticVariables.reset();
		Assert.Equal(0, StaticVariables.LookAtIndex);
		Assert.Equal(6, StaticVariables.levelId);
	}
}
