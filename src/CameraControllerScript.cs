using UnityEngine;
using UnityEngine.UI;

//Shows the phone camera's picture behind the zombie

public class CameraControllerScript : MonoBehaviour {

	public static CameraControllerScript instance;

	private WebCamTexture webCamTexture;

	// Use this for initialization
	void Start () {
		instance = this;
		webCamTexture = new WebCamTexture ();
		GetComponent<RawImage> ().texture = webCamTexture;
		webCamTexture.Play ();
	}

	//Lets the phone camera go before the game over scene
	public void stopCamera ()
    {
		webCamTexture.Stop ();
	}
}
