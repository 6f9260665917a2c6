using UnityEngine;

public class Title : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Start game if Enter or NumpadEnter is pressed
		if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)){
			Application.LoadLevel("instructions"); //Start game
		}
	}
}
