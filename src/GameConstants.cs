/*
 * Holds static game state shared across scenes: flags and counters cleared by Reset, the current
 * GameMode, and PlayerPrefs keys for ad removal.
 */
using UnityEngine;

public static class GameConstants {

	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isMissionFailed;
	public static bool isCrashed;
	public static bool isShowingObjective;
	public static int totalCoins;
	public static int mm;
	public static int totalCash;
	public static int levelNo;
	public static int SnakeSelection;

	public static GameMode CurrentGameMode  = GameMode.CareerMode;
	
	public static bool purchasingWeapon;

	public static string remove_Ads_Preference_Tag = "showAds";
	public static string string_Tag_For_InApp_Remove_Ads_Preference = "com.example.app.removeads";
	public static string PLAYER_PREF_MODE_SELECTION = "modeselection";

	public static bool isAdsEnabled=true;

	public static int ss = 20;
	public static int totalLevels = 12;
	
	public static bool isRestoreButtonDisabled()
	{
		// GetInt returns 0 for a missing key, so this is true only once both removeads and
		// unlocked are stored as 1.
		return PlayerPrefs.GetInt ("removeads") == 1 && PlayerPrefs.GetInt ("unlocked") == 1;
	}

	public static void DisableAds()
	{
		// Save writes the preference at once instead of waiting for a normal quit; isAdsEnabled
		// changes only for the running session.
		PlayerPrefs.SetInt ("removeads", 1);
		PlayerPrefs.Save ();
		isAdsEnabled = false;
	}

	/// <summary>
	/// Clears only these five fields; levelNo, totalCash, CurrentGameMode and the rest keep their
	/// values.
	/// </summary>
	public static void Reset(){
		isGameOver = false;
		isCrashed = false;
		isGamePaused = false;
		isMissionFailed = false;
		totalCoins = 0;
	}
}
