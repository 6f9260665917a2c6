using UnityEngine;

public class Intro : MonoBehaviour {

	// Time is in seconds
	const float fadeInTime = 2f;
	const float stayTime = 0.2f;
	const float fadeOutTime = 1.5f;

	float timer;
	int fadeState;
	/*
	 * fadeState == 0 -> Fading in
	 * fadeState == 1 -> Staying
	 * fadeState == 2 -> Fading out
	 */ 

	// Use this for initialization
	void Start () {
		Screen.showCursor = false; // hide cursor
		fadeState = 0;
		timer = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;

		switch (fadeState){
		case 0: // fading in
			// Increase alpha
			guiTexture.color = new Color(1,1,1,timer/fadeInTime);
			
			if (timer >= fadeInTime){
				// When done then staying
				guiTexture.color = new Color(1,1,1,1);
				fadeState = 1;
				timer = 0;
			}
			break;
		case 1: // staying
			if (timer >= stayTime){
				// When done then fade out
				fadeState = 2;
				timer = 0;
			}
			break;
		case 2: // fading out
			// Decrease alpha
			guiTexture.color = new Color(1,1,1,1-timer/fadeOutTime);
			
			// Go to next
			if (timer >= fadeOutTime){
				// Loading is requested every frame after the fade ends until the scene changes.
				Application.LoadLevel("title");
			}
			break;
		}
	}
}
