/*
 * Shows the happy HUD texture for five seconds after each ActivateHappy call, then restores the
 * normal one.
 */
using UnityEngine;

public class Hud : MonoBehaviour {

	Texture hud;
	Texture happyHud;
	float happyCounter;

	// Use this for initialization
	void Start () {
		hud = Resources.Load("Hud") as Texture;
		happyHud = Resources.Load("HappyHud") as Texture;
		// -1 means idle; Update counts down only above zero.
		happyCounter = -1;
	}

	public void ActivateHappy(){
		happyCounter = 5;
		guiTexture.texture = happyHud;
	}
	
	// Update is called once per frame
	void Update () {
		if (happyCounter > 0) {
			happyCounter -= Time.deltaTime;
			if (happyCounter <= 0){
				guiTexture.texture = hud;
				happyCounter = -1;
			}
		}
	}
}
