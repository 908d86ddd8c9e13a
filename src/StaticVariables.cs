/*
 * Static fields shared across scripts as global game state: sound, pause, movement and animation
 * flags, pickup flags, counters and level ids.
 */
using UnityEngine;

public class StaticVariables
{
	public static bool soundsEnabled = true;
	public static bool isHorseMoving = false;
		
	public static bool ReamaingDistance;
	
	public static bool isTouch;
	public static bool isTouchScreen;
	

	public static bool game_Pause = false;
	
	public static bool ArrowToggle;

	public static bool isHorseAnimatingJumporRearUp;
	
	public static bool isStandAnimRunning;
	
	public static int ColliderCounter;
	public static bool CheckPointNow = false;
	public static int AlterAd = 0;
	public static int CarrotCount = 0;
	
	public static int LookAtIndex = 0;
	
	public static bool IsBagPickedUp = false;
	public static bool IsCardPickedUp = false;
	
	public static bool IsPlayGame = false; 
	
	public static int DogId = 1;
	public static int MaxLevels = 15;	
	public static int levelId = 1;
	
	/// <summary>
	/// Clears per-run movement, animation, checkpoint and counter state; everything else, including
	/// sound, pause, pickups and levelId, carries across a reset.
	/// </summary>
	public static void reset ()
	{
		AlterAd = 0;
		CheckPointNow = false;
		ArrowToggle = false;
		isHorseMoving = false;
		isHorseAnimatingJumporRearUp = false;
		isStandAnimRunning = false;
		CarrotCount = 0;
		LookAtIndex = 0;
	}
}
