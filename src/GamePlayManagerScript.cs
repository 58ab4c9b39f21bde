using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Runs one round: spawns the zombie, handles taps, drives zombie attacks and the first-aid kit.
/// Coroutines are started by name, so renaming their methods breaks them without an error.
/// </summary>
public class GamePlayManagerScript : MonoBehaviour {

	public static GamePlayManagerScript instance;

	public AudioClip[] gunShotSound;

	public Sprite[] changeGun;

	public AudioClip zombieDieSound;

	public AudioClip PlayerHitSound;

	public AudioClip PlayerDieSound;

	public AudioClip pickFirstAdKit;

	private int zombieLife = 3;//you have to hit zom bie 3 times to kill him

	public GameObject[] healthbar;

	public GameObject zombiePrafeb;

	public GameObject redBGPrafeb;

	public GameObject whitePrafeb;

	public GameObject firstAdKit;

	public GameObject getStart;

	/// <summary>
	/// Also the index of the next health bar to hide, so healthbar needs at least five entries. The
	/// round ends when index 0 is hidden, which is the fifth hit from full.
	/// </summary>
	private int healthBarIndex = 4;//you have to hit player 4 times for game over

	public bool isZombieDeath;

	public bool isAnotherZombie;

	// Use this for initialization

	void Start () {
		instance = this;
		// Random.Range with ints excludes the max, so this is 1 to 4 two-second ticks: a zombie
		// hits every 2 to 8 seconds.
		hitPlayerTimer = Random.Range (1, 5);
		GameManager.changingGun = 0;
		gunForUserChoice ();
		StartCoroutine ("getStartUp");
		StartCoroutine ("generatingZombie");
		StartCoroutine ("firstAdKitActive");
		StartCoroutine ("hitPlayer");
	}

	private bool isPlayerHit;

	private int hitPlayerTimer;

	// Update is called once per frame
	void Update () {
		//To change the orirntation
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		//To generate another zombie
		if (isAnotherZombie) {
			StartCoroutine ("generatingZombie");
		}
		
		//On touch 
		
		if (Input.GetMouseButtonDown (0)) {//Touch when finger press not release
			print("isZombieDeath: "+isZombieDeath);
			// GameObject.Find only sees active objects, so taps count only while a zombie named
			// Zombie is shown and not dying.
			if (GameObject.Find ("Zombie") && !isZombieDeath) {
				print ("Hello ...");
				//Hit the zombie
				zombieLife--;
				if (GameManager.isSoundOn ()) {
					if(gunShotSound[GameManager.changingGun] != null)
						AudioSource.PlayClipAtPoint(gunShotSound[GameManager.changingGun],Camera.main.transform.position);
				}
				zombiePrafeb.GetComponentInChildren<ZombieParticalScript>().particleEffect.SetActive(true);
				whitePrafeb.SetActive(true);
				
				//Reverse the white BG
				StartCoroutine("whiteBGReverse");
				
				if(zombieLife == 0){
					//zombie died
					if (GameManager.isSoundOn ()) {
						if(zombieDieSound != null)
							AudioSource.PlayClipAtPoint(zombieDieSound,Camera.main.transform.position);
					}
					
					//Play zombie die animation 
					StartCoroutine(ZombieScript.instance.zombieDeathAnimation());
					
					GameManager.score++;
					zombieLife = 3;//resetting
				}
				
			}else if(!GameObject.Find ("Zombie") && GameObject.Find("firstAdKit")){
				if(GameManager.isSoundOn()){
					if(pickFirstAdKit != null)
						AudioSource.PlayClipAtPoint(pickFirstAdKit,Camera.main.transform.position);
				}
				
				firstAdKit.SetActive(false);
				healthBarIndex = 4;//Full Health
				foreach(GameObject hb in healthbar){
					hb.SetActive(true);
				}
				
			}
			
		}//end of mouse button down
		if (GameObject.Find ("Zombie") && Input.GetMouseButtonUp (0)) {
			//Touch when finger release 
			zombiePrafeb.GetComponentInChildren<ZombieParticalScript>().particleEffect.SetActive(false);	
		}//end if mouse button up
	}//end of update()
	
	//Reverse the white BG
	IEnumerator whiteBGReverse(){
		yield return new WaitForSeconds (0.05f);
		whitePrafeb.SetActive (false);
	}
	
	//For the red BG for now
	//This functon is used for hitting the player by zombie
	IEnumerator hitPlayer(){
		yield return new WaitForSeconds (2);
		if (GameObject.Find ("Zombie") && !isZombieDeath) {
			hitPlayerTimer--;
			if (hitPlayerTimer <= 0) {
				//RESETTING
				hitPlayerTimer = Random.Range (1, 5);
				//Hit the player
				healthbar [healthBarIndex].SetActive (false);
				healthBarIndex--;
				if (healthBarIndex <= -1) {
					//gameOver 
					CameraControllerScript.instance.stopCamera ();
					if (GameManager.isSoundOn ()) {
						if(PlayerDieSound != null)
							AudioSource.PlayClipAtPoint(PlayerDieSound,Camera.main.transform.position);
					}
					Application.LoadLevel ("GameOverScene");
				}
				if (GameManager.isSoundOn ()) {
					if(PlayerHitSound != null)
						AudioSource.PlayClipAtPoint(PlayerHitSound,Camera.main.transform.position);
				}
				redBGPrafeb.SetActive (true);
				StartCoroutine ("redBGReverse");
			}
		}
		// Restarts itself so the check repeats every two seconds for the whole scene.
		StartCoroutine ("hitPlayer");
	}

	IEnumerator redBGReverse ()
    {
		yield return new WaitForSeconds (0.4f);
		redBGPrafeb.SetActive (false);
	}

	//This function is used for generating zombie between random 3 to 12 seconds
	public IEnumerator generatingZombie ()
    {
		// Cleared before waiting so Update does not start another spawn every frame during the
		// delay.
		isAnotherZombie = false;
		yield return new WaitForSeconds (Random.Range (3, 13));
		float[] randomX = new float[] { -0.7f, 0f, 0.7f };
		float[] randomZ = new float[] { -8.55f, -8.7f, -8.9f };
		zombiePrafeb.transform.position = new Vector3 (randomX [Random.Range (0, randomX.Length)],
			-1.25f, randomZ [Random.Range (0, randomZ.Length)]);
		zombiePrafeb.SetActive (true);
		isZombieDeath = false;
        yield return new WaitForSeconds(0.01f);
        ZombieScript.instance.activeZombie();
        
	}

	///This function is used to activate first aid kit in the game
	IEnumerator firstAdKitActive(){
		// Every 15 to 24 seconds the kit appears for one second, then this restarts itself.
		yield return new WaitForSeconds (Random.Range (15, 25));
		firstAdKit.SetActive (true);
		StartCoroutine ("disableFirstAdKit");
		StartCoroutine ("firstAdKitActive");
	}

//This function is used to disable the first aid kit after 1 second
	IEnumerator disableFirstAdKit (){
		yield return new WaitForSeconds(1f);
		firstAdKit.SetActive (false);
	}
	
	IEnumerator getStartUp ()
    {
		yield return new WaitForSeconds(2);
		getStart.SetActive (false);
	}
	
	
	public void changeGunUser ()
    {
		GameManager.changingGun ++;
		
		// Cycles 0, 1, 2. gunShotSound and changeGun are both indexed by it, so each needs at
		// least three entries.
		if (GameManager.changingGun == 3) {
			GameManager.changingGun = 0;
		}
		gunForUserChoice ();
	}

	private void gunForUserChoice ()
    {
		GameObject.Find ("GunButton").GetComponent<Image> ().sprite = changeGun [GameManager.changingGun];
	}


}
