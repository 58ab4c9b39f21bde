using UnityEngine;
using System.Collections;

//This class contains all the General Functions

public class GeneralFunctions : MonoBehaviour {
		public static GeneralFunctions instance;

		public AudioClip btnSound;

		public GameObject abouUsPanel;

		public GameObject mapPanel;

		// Use this for initialization
		void Start () {
				instance = this;
				
				//init
				GameManager.initFirstRun ();
		}//End of Start()
		
		public void ShareNowBtn(){
				// Shares the current score through the Android share intent. The last argument is
				// empty.
				AndroidSocialGate.StartShareIntent("Zombie GO", "I Just Collected "+GameManager.score + " Zombie Kills on Zombie GO - Free on Android: www.undead-shooter.example #ZombieGO",string.Empty);
		}
		
		//This function is used for about us panel
		public void aboutUs (int no)
    {
		// 1 shows the panel, 2 hides it, and other values change nothing.
		if(no == 1){
			abouUsPanel.SetActive (true);
		}else if(no == 2){
			abouUsPanel.SetActive (false);
		}
	}
	
	//This function is used for map panel
	public void mapPopup (int no)
    {
		if(no == 1){
			mapPanel.SetActive (true);
		}else if(no == 2){
			mapPanel.SetActive (false);
		}
	}// End of mapPopup() 
	
	//Get touch on NGUI object 
	public bool isNGUIClicked ()
    {
		return false;
	}
	

//Start Game
	public void startGame ()
    {
		GameManager.isGameOver = false;
		GameManager.isGamePaused = false;
		// Reset here before loading, since static fields keep their values across scene loads.
		GameManager.score = 0;
		
		StartCoroutine(playBtnClick("GameScene3D"));
	}

	//Load scene
	public void loadMainMenu ()
    {
		StartCoroutine(playBtnClick("HomeScene"));
	}
	public void restartLevel ()
    {
		// A new round, as in startGame
		GameManager.isGameOver = false;
		GameManager.score = 0;
		StartCoroutine(playBtnClick("GameScene3D"));
	}
//Pause, Resume, and GameOver Game
	public void pauseGame ()
    {
		GameManager.isGamePaused = true;
	}
	public void resumeGame () 
    {
		GameManager.isGamePaused = false;
	}
	public void gameOver () 
    {
		GameManager.isGameOver = true;
	}
	
	public void showLeaderboard ()
    {
		GooglePlayManager.instance.ShowLeaderBoardsUI();
	}
	
	/***********************************************
	 * Sound File
	 * ********************************************/
	 public void soundOnOff ()
    {
		GameManager.soundOnOff ();
	}
	public void playBtnPressSound ()
    {
		if (GameManager.isSoundOn ()) {
			if(btnSound != null)
				AudioSource.PlayClipAtPoint(btnSound,Camera.main.transform.position);
		}
	}
	//Play button click
	public IEnumerator playBtnClick (string sceneName)
    {
		playBtnPressSound();
		// Unpaused first, so the wait runs and the next scene is not frozen
		GameManager.isGamePaused = false;
		// Half a second lets the button sound play before the scene is replaced.
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel(sceneName);
	}

    public void exitGame()
    {
        Application.Quit();
    }
}
