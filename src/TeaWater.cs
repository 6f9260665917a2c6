using UnityEngine;

public class TeaWater : MonoBehaviour {

	public GameObject waterLevelPrefab;
	GameObject waterLevel;
	public GameObject hud;

	// Use this for initialization
	void Start () {
		waterLevel = Instantiate(waterLevelPrefab) as GameObject;
		// Stops the countdown so the overflow, not the clock, ends the game.
		Timer.stopNow = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (hud != null){
			// Called every frame to keep the happy face showing while water rises.
			hud.GetComponent<Hud>().ActivateHappy();
		}
		// Movement is per frame, not per second, so fill speed depends on frame rate.
		waterLevel.transform.Translate(Vector3.up*0.003f);
		waterLevel.transform.localScale *= 1.00075f;

		// Reaching y 1.5 loads gameover, which leads back to instructions.
		if (waterLevel.transform.position.y > 1.5){ // Cup has overflowed, death transition
			Application.LoadLevel ("gameover");
		}
	}
}
