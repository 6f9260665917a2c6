using UnityEngine;

public class Gameover : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Start game if Enter or NumpadEnter is pressed
		if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)){
			// Restarts at the difficulty choice rather than reloading main directly.
			Application.LoadLevel("instructions"); //Start game
		}
	}
}
