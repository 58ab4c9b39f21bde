/*
 * Checks the game end to end by driving it through Program.run commands and bare frames, then
 * reading printed lines and the objects GameObject.Find can see. The engine keeps all its state in
 * statics, so xUnit parallelism is turned off. Each test's constructor sends Console output into
 * its own buffer and calls Program.start, whose scene load destroys every object not kept across
 * loads. said drains that buffer, so each assertion on output sees only what was printed since the
 * last drain.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from a freshly loaded HomeScene and drives the game as the example does
public class GameTests {
	StringWriter output = new StringWriter ();

	public GameTests () {
		Console.SetOut (output);
		Program.start ();
	}

	// What the game printed since the last call
	string said () {
		var text = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return text;
	}

	static void run (params string[] lines) { foreach (var line in lines) Program.run (line); }

	static GameObject find (string name) { return GameObject.Find (name); }

	static void until (Func<bool> done, double seconds) {
		// Checks done before each frame and gives up after seconds times 50 frames, 405 for 8.1 s,
		// without failing; the caller's assertions decide the result.
		for (int i = 0; i < seconds * 50 && !done (); i++) MonoBehaviour.runFrame ();
	}

	// Waits for a zombie, and the frame in which it shows one variant
	static void zombieComes (double seconds) {
		until (() => find ("Zombie") != null, seconds);
		run ("wait 0.02");
		Assert.NotNull (find ("Zombie"));
	}

	// Starts a round and waits for its first zombie, which comes within 12 s
	static void play () {
		run ("startGame", "wait 1");
		zombieComes (12.1);
	}

	static int health () { return GamePlayManagerScript.instance.healthbar.Count (b => b.activeSelf); }

	[Fact]
	public void menuButtonsLoadTheirScenes () {
		GameManager.score = 7;
		// The score is reset at once, but the scene changes only between 0.4 and 0.6 s later.
		run ("startGame", "wait 0.4");
		Assert.Equal ("HomeScene", Application.loadedLevelName);
		Assert.Equal (0, GameManager.score);
		run ("wait 0.2");
		Assert.Equal ("GameScene3D", Application.loadedLevelName);
		// Also from the pause menu, and restart begins a new round
		run ("pauseGame", "loadMainMenu", "wait 0.6");
		Assert.Equal ("HomeScene", Application.loadedLevelName);
		GameManager.score = 7;
		GameManager.isGameOver = true;
		run ("pauseGame", "restartLevel", "wait 0.6");
		Assert.Equal ("GameScene3D", Application.loadedLevelName);
		Assert.Equal (0, GameManager.score);
		Assert.False (GameManager.isGameOver);
	}

	[Fact]
	public void panelsShowOnOneAndHideOnTwo () {
		foreach (var (button, panel) in new[] { ("aboutUs", "AboutUsPanel"), ("mapPopup", "MapPanel") }) {
			// 3 leaves a hidden panel hidden, and 0 after 1 leaves it shown.
			run (button + " 3");
			Assert.Null (find (panel));
			run (button + " 1", button + " 0");
			Assert.NotNull (find (panel));
			run (button + " 2");
			Assert.Null (find (panel));
		}
	}

	[Fact]
	public void roundStartsInLandscapeWithTheFirstGunAndAZombie () {
		Screen.orientation = ScreenOrientation.Portrait;
		run ("startGame", "wait 2");
		Assert.Equal (ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.Equal ("gun1", find ("GunButton").GetComponent<Image> ().sprite.name);
		Assert.NotNull (find ("GetStart"));
		run ("wait 0.6");
		Assert.Null (find ("GetStart"));
		zombieComes (10.1);
		var at = find ("Zombie").transform.position;
		// The spawn point is one of three x values and one of three z values, with y fixed at
		// -1.25.
		Assert.Contains (at.x, new[] { -0.7f, 0f, 0.7f });
		Assert.Equal (-1.25f, at.y);
		Assert.Contains (at.z, new[] { -8.55f, -8.7f, -8.9f });
		Assert.Single (ZombieScript.instance.zombieObjectArray, v => v.activeSelf);
	}

	[Fact]
	public void threeTapsKillTheZombie () {
		play ();
		said ();
		run ("tap");
		Assert.Contains ("sound: shot1", said ());
		Assert.NotNull (find ("WhiteFlash"));
		run ("tap", "tap");
		Assert.Contains ("sound: zombieDie", said ());
		Assert.Equal ("Score: 1", find ("ScoreLbl").GetComponent<Text> ().text);
		Assert.InRange (find ("Zombie").GetComponentInChildren<Animator> ().GetInteger ("randomDeath"), 1, 3);
		// A tap on a dying zombie makes no sound and scores nothing. Within 5 s that zombie is
		// gone, and a new one follows.
		run ("tap");
		Assert.DoesNotContain ("sound:", said ());
		Assert.Equal (1, GameManager.score);
		run ("wait 5");
		Assert.Null (find ("Zombie"));
		zombieComes (12.1);
	}

	[Fact]
	public void zombieHitsEndTheRound () {
		play ();
		var camera = (WebCamTexture)find ("CameraView").GetComponent<RawImage> ().texture;
		// Each hit takes away one of the five bars and shows RedFlash, within 8.1 s of the last
		// hit; after four hits the round ends within another 8.1 s.
		for (int left = 4; left > 0; left--) {
			until (() => health () <= left, 8.1);
			Assert.Equal (left, health ());
			Assert.NotNull (find ("RedFlash"));
		}
		// The camera runs until GameOverScene loads, and five frames later that scene has played
		// its sound.
		Assert.True (camera.isPlaying);
		said ();
		until (() => Application.loadedLevelName == "GameOverScene", 8.1);
		Assert.False (camera.isPlaying);
		run ("wait 0.1");
		Assert.Contains ("sound: youAreDead", said ());
	}

	[Fact]
	public void firstAidKitRestoresHealth () {
		run ("startGame", "wait 1");
		var game = GamePlayManagerScript.instance;
		// The kit is forced into view and one bar is taken away, so the tap both picks the kit up
		// and refills health to 5.
		game.firstAdKit.SetActive (true);
		game.healthbar[4].SetActive (false);
		said ();
		run ("tap");
		Assert.Contains ("sound: firstAidKit", said ());
		Assert.Null (find ("firstAdKit"));
		Assert.Equal (5, health ());
		// Zombies are shot as they come, so that the kit can be waited for
		until (() => {
			if (find ("Zombie") != null && !game.isZombieDeath) run ("tap", "tap", "tap");
			return find ("firstAdKit") != null;
		}, 24);
		Assert.NotNull (find ("firstAdKit"));
		// A kit that is not tapped is gone within a second.
		run ("wait 1");
		Assert.Null (find ("firstAdKit"));
	}

	[Fact]
	public void changeGunCyclesThroughThreeGuns () {
		play ();
		// Each press moves on from gun1 to the next gun, wrapping after gun3, and the shot sound
		// matches the gun.
		foreach (var gun in new[] { 2, 3, 1 }) {
			run ("changeGunUser");
			Assert.Equal ("gun" + gun, find ("GunButton").GetComponent<Image> ().sprite.name);
			said ();
			run ("tap");
			Assert.Contains ("sound: shot" + gun, said ());
		}
	}

	[Fact]
	public void soundButtonSilencesAndRestores () {
		PlayerPrefs.DeleteAll ();
		Program.start ();
		var music = find ("MusicPlayer").GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		run ("soundOnOff");
		Assert.False (music.isPlaying);
		said ();
		play ();
		run ("tap");
		Assert.DoesNotContain ("sound:", said ());
		// With sound back on, shots and button clicks are heard again. After returning home, the
		// first music player is the one playing, and no second copy remains.
		run ("soundOnOff", "tap", "loadMainMenu", "wait 1");
		var text = said ();
		Assert.Contains ("sound: shot1", text);
		Assert.Contains ("sound: button", text);
		Assert.True (music.isPlaying);
		Assert.Single (GameObject.all, g => g.name == "MusicPlayer");
	}

	[Fact]
	public void pauseStopsSpawnsAndAttacks () {
		// While paused, 30 s of frames pass without game time moving, so GetStart stays up and no
		// zombie comes.
		run ("startGame", "wait 1", "pauseGame", "wait 30");
		Assert.NotNull (find ("GetStart"));
		Assert.Null (find ("Zombie"));
		run ("resumeGame");
		zombieComes (12.1);
		int before = health ();
		// Pausing also holds off hits, which come within 8.1 s once the game is resumed.
		run ("pauseGame", "wait 30");
		Assert.Equal (before, health ());
		run ("resumeGame", "wait 8.1");
		Assert.True (health () < before);
	}

	[Fact]
	public void scoreIsSharedAndLeaderboardShown () {
		GameManager.score = 4;
		run ("ShareNowBtn", "showLeaderboard");
		var text = said ();
		Assert.Contains ("I Just Collected 4 Zombie Kills", text);
		Assert.Contains ("leaderboards: asked for", text);
	}
}
