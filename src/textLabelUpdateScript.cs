using UnityEngine;
using UnityEngine.UI;

//To update the score and level on the game and all scenes

public class textLabelUpdateScript : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		//Score Update 
		if (name.Equals ("ScoreLbl")) {
			// Only the object named ScoreLbl is written, and it needs a Text component.
			gameObject.GetComponent<Text>().text = "Score: "+ GameManager.score;
		}
	}
}
