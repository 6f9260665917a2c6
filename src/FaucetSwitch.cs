using UnityEngine;

public class FaucetSwitch : MonoBehaviour {

	public GameObject player;
	public GameObject waterPrefab;
	public Camera camera;
	public GameObject hud;

	bool moveCam;
	bool done;

	// Use this for initialization
	void Start () {
		moveCam = false;
		done = false;	
	}
	
	// Update is called once per frame
	void Update () {
		if (moveCam){ // only run it once
			camera.transform.position = new Vector3(38.7f, 7.7f, 57.2f);
			camera.transform.rotation = Quaternion.Euler(new Vector3(22, 220, 0));
			GameObject waterObject = Instantiate(waterPrefab) as GameObject; // spawn water cube
			waterObject.GetComponent<TeaWater>().hud = hud;
			moveCam = false;
			done = true; // only run it once
		}
	}


	// Triggered when collider is hit
	void OnTriggerEnter(Collider c){
		// Check if Object is what we want
		if (player != null && !done && c.gameObject.CompareTag("Player")){
			// The follow camera is disabled first, otherwise it would overwrite the fixed camera
			// pose set in Update.
			player.GetComponent<ThirdPersonCamera>().enabled = false;
			// The camera move is deferred to Update; done is set there, so this trigger only arms
			// it until the faucet has run once.
			moveCam = true; // flag for later places camera
		}
	}
			
	
}
