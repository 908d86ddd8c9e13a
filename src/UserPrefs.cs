/*
 * Lazily creates one shared instance; only the first sharedInstance call zeroes three PlayerPrefs
 * flags and saves them.
 */
using UnityEngine;

public class UserPrefs
{
	static UserPrefs _instance;
	
	public static UserPrefs sharedInstance () 
	{
		if(_instance == null) {
			_instance = new UserPrefs();
			setPreferences ();
		}
		return _instance;
	}

	static void setPreferences ()
	{
		PlayerPrefs.SetInt ("ad_flag", 0);
		PlayerPrefs.SetInt ("showChartboost", 0);
		PlayerPrefs.SetInt ("rateus", 0);
		PlayerPrefs.Save ();
	}
}
