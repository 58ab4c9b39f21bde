// Does the engine's part: builds each scene as the editor would, runs frames at 50 a second,
// and takes taps and button presses from standard input, one command a line.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main () {
		// Reads commands until the game calls Application.Quit or standard input ends, when
		// ReadLine gives null.
		start ();
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null) run (line);
	}

	public static void start () {
		// Must be set before the first load, because the engine calls this delegate at the end of
		// the frame after a LoadLevel to create the new scene's objects.
		Application.build = build;
		Application.LoadLevel ("HomeScene");
		// The first frame loads the scene, the second starts its scripts
		MonoBehaviour.runFrame ();
		MonoBehaviour.runFrame ();
	}

	// wait S, tap, or a button: the public method of that name on a shown script, with an optional number
	public static void run (string line) {
		// Empty entries are dropped, so extra spaces do no harm, and a blank line does nothing and
		// prints nothing.
		var word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		if (word[0] == "wait") {
			// Frames are seconds times 50, rounded: wait 0.4 runs 20 frames and wait 0.02 runs
			// one. While paused, frames still run but game time stays put.
			for (int i = (int)Math.Round (double.Parse (word[1]) * 50); i > 0; i--) MonoBehaviour.runFrame ();
		} else if (word[0] == "tap") {
			// A tap spans two frames, pressed in the first and released in the second, so scripts
			// reading button-down and button-up each see it once.
			Input.down = true;
			MonoBehaviour.runFrame ();
			Input.down = false;
			Input.up = true;
			MonoBehaviour.runFrame ();
			Input.up = false;
		} else {
			// DeclaredOnly keeps inherited methods such as StartCoroutine from matching. Shown
			// scripts are searched in creation order, and the first one that declares the name
			// wins.
			var button = shown ().SelectMany (g => g.GetComponents<MonoBehaviour> ())
				.Select (s => (script: s, method: s.GetType ().GetMethod (word[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
				.FirstOrDefault (b => b.method != null);
			if (button.method == null) {
				Console.WriteLine ("unknown: " + word[0]);
				return;
			}
			// A method with a parameter gets the number after the name, or 0 if none is given:
			// aboutUs 1 calls aboutUs(1). The frame afterwards lets Update and any LoadLevel take
			// effect.
			button.method.Invoke (button.script, button.method.GetParameters ().Length == 0 ? null : new object[] { word.Length > 1 ? int.Parse (word[1]) : 0 });
			MonoBehaviour.runFrame ();
		}
		// Each shown object is listed by name, followed in brackets by its Text or else its
		// sprite's name, for example ScoreLbl [Score: 1].
		Console.WriteLine (Application.loadedLevelName + ": " + string.Join (", ", shown ().Select (g => {
			var says = g.GetComponent<Text> ()?.text ?? g.GetComponent<Image> ()?.sprite?.name;
			return says == null ? g.name : g.name + " [" + says + "]";
		})));
	}

	static GameObject[] shown () { return GameObject.all.Where (g => g.activeInHierarchy).ToArray (); }

	static GameObject make (string name, GameObject parent = null, bool active = true) {
		var g = new GameObject (name);
		g.transform.parent = parent?.transform;
		g.SetActive (active);
		return g;
	}

	static AudioClip clip (string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Runs for every scene after the old objects are gone. Every scene gets the camera and
	/// GeneralFunctions with its two hidden panels.
	/// </summary>
	static void build (string scene) {
		make ("Main Camera").AddComponent<Camera> ();
		var general = make ("GeneralFunctions").AddComponent<GeneralFunctions> ();
		general.btnSound = clip ("button");
		general.abouUsPanel = make ("AboutUsPanel", null, false);
		general.mapPanel = make ("MapPanel", null, false);
		if (scene == "HomeScene") {
			var music = make ("MusicPlayer");
			music.AddComponent<AudioSource> ();
			music.AddComponent<MUSIC_PLAYER> ().musicList = new[] { clip ("theme") };
		}
		if (scene == "GameScene3D") {
			var view = make ("CameraView");
			view.AddComponent<RawImage> ();
			view.AddComponent<CameraControllerScript> ();
			make ("GunButton").AddComponent<Image> ();
			var game = make ("GamePlayManager").AddComponent<GamePlayManagerScript> ();
			game.gunShotSound = new[] { clip ("shot1"), clip ("shot2"), clip ("shot3") };
			game.changeGun = new[] { new Sprite { name = "gun1" }, new Sprite { name = "gun2" }, new Sprite { name = "gun3" } };
			game.zombieDieSound = clip ("zombieDie");
			game.PlayerHitSound = clip ("playerHit");
			game.PlayerDieSound = clip ("playerDie");
			game.pickFirstAdKit = clip ("firstAidKit");
			game.healthbar = Enumerable.Range (1, 5).Select (i => make ("health" + i)).ToArray ();
			// The zombie starts hidden. Its three variants are active themselves but stay unshown
			// until the parent is shown.
			var zombie = make ("Zombie", null, false);
			zombie.AddComponent<ZombieScript> ().zombieObjectArray = Enumerable.Range (1, 3).Select (i => {
				var variant = make ("zombie" + i, zombie);
				variant.AddComponent<Animator> ();
				return variant;
			}).ToArray ();
			zombie.AddComponent<ZombieParticalScript> ().particleEffect = make ("blood", zombie, false);
			game.zombiePrafeb = zombie;
			game.redBGPrafeb = make ("RedFlash", null, false);
			game.whitePrafeb = make ("WhiteFlash", null, false);
			game.firstAdKit = make ("firstAdKit", null, false);
			game.getStart = make ("GetStart");
		}
		if (scene == "GameOverScene") make ("YouAreDead").AddComponent<YouAreDeadSoundScript> ().youAreDeadSound = clip ("youAreDead");
		if (scene != "HomeScene") {
			var score = make ("ScoreLbl");
			score.AddComponent<Text> ();
			score.AddComponent<textLabelUpdateScript> ();
		}
	}
}
