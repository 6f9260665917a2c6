using UnityEngine;

public class Timer : MonoBehaviour {

	float maxTime;
	float secsLeft;

	public AudioClip bgNormal;
	public AudioClip bgFast;
	public AudioClip bgFaster;
	int musicId;

	public static bool stopNow;

	// Use this for initialization
	void Start () {
		maxTime = Game.MaxTime; // given seconds
		secsLeft = maxTime;
		audio.clip = bgNormal;
		audio.Play();
		musicId = 0;
		// Static flag reset here, or it would stay true from a previous round after a scene
		// reload.
		stopNow = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!stopNow){
			float ratio = secsLeft / maxTime;
			// xdist grows with font size: 50 gives 0, 70 gives 20.
			float xdist = (guiText.fontSize - 50f)/20f * 20f;
			
			if (Input.GetKey(KeyCode.F)) {
				// Holding F drains time 12 times faster.
				secsLeft -= 12 * Time.deltaTime;
			} else {
				secsLeft -= Time.deltaTime;
			}

			// If run out of time, Game over
			if (secsLeft <= 0.5){
				Application.LoadLevel ("gameover_lose");
				return;
			}
			
			int min = (int) (secsLeft / 60);
			int sec = (int) (secsLeft - (min*60));
			guiText.text = string.Format("{0}:{1:00}", min, sec);
			guiText.material.color = new Color (1, ratio, ratio);
			guiText.fontSize = (int) (50 + 20 * (1-ratio));
			guiText.pixelOffset = new Vector2(xdist/2.3f, xdist/2.1f); //this is from trial n error mainly doesnt follow text siize change
			
			// Change background music, faster phase 1
			if (musicId < 1 && secsLeft/maxTime < 0.5) { 
				audio.clip = bgFast;
				audio.Play();
				musicId = 1;
			}
			
			// Faster phase 2
			if (musicId < 2 && secsLeft <= 60) {
				audio.clip = bgFaster;
				audio.Play();
				musicId = 2;
			}
		}
	}
}
