using UnityEngine;

//******************************
//Music player for the game
//******************************
public class MUSIC_PLAYER : MonoBehaviour {
		//music Variable
		public AudioClip[] musicList;

		// Use this for initialization
		void Start () {
				// The static flag keeps a single player alive across scenes. Copies created when a
				// scene loads again destroy themselves.
				if (GameManager.isMusicObjectCreated) {
						Destroy (gameObject);
						return;
				} else {
						GameManager.isMusicObjectCreated = true;
						DontDestroyOnLoad (gameObject);
						if (GameManager.isSoundOn ()) {
								playMusic (0);
						}
				}//End of else
		}//End of Start() 
		
		// Update is called once per frame
		void Update () {
				
				if (!GameManager.isSoundOn ()) {
						if (GetComponent<AudioSource> ().isPlaying) {
								GetComponent<AudioSource> ().Pause ();
						}
						return;
				} else {
						if(!GetComponent<AudioSource>().isPlaying){
								GetComponent<AudioSource>().Play();
						}
						
						//Now detect the current level and select music
						if(Application.loadedLevelName.Equals("HomeScene")||Application.loadedLevelName.Equals("GameScene")){
								// In these scenes the first track is forced back if another clip
								// is set. musicList needs at least one entry.
								if(GetComponent<AudioSource>().clip  != musicList[0]){
										//Music not equal to 0
										playMusic(0);
								}
						}
				}
		}//End of Update() 
	//Play music
		private void playMusic (int index)
    {
		GetComponent<AudioSource> ().clip = musicList [index];
		GetComponent<AudioSource> ().Play();
	}
}
