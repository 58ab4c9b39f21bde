using UnityEngine;

//The game's state, kept across scenes

public class GameManager {

	public static int score;

	public static int changingGun;

	public static bool isGameOver;

	public static bool isMusicObjectCreated;

	//Paused stops game time, so every WaitForSeconds waits
	public static bool isGamePaused {
		get { return Time.timeScale == 0; }
		set { Time.timeScale = value ? 0 : 1; }
	}

	//Saves the defaults on the game's first run
	public static void initFirstRun () {
		if (!PlayerPrefs.HasKey ("sound")) {
			PlayerPrefs.SetInt ("sound", 1);
		}
	}

	public static bool isSoundOn () {
		return PlayerPrefs.GetInt ("sound") == 1;
	}

	//Switches the saved sound setting
	public static void soundOnOff () {
		PlayerPrefs.SetInt ("sound", isSoundOn () ? 0 : 1);
	}
}
