using UnityEngine;

public class Acorn : MonoBehaviour {

	public int id;
	bool isActive;
	public GameObject soundPrefab;
	public GameObject hud;

	void Start(){
		isActive = true;
	}

	// Triggered when collider is hit
	void OnTriggerEnter(Collider c){
		if (isActive){
			// Check if Object is what we want
			Player player = c.GetComponent<Player>();
			if (player != null){
				// Check if player has limit of max acorns
				if (player.ChangeAcornStatus(id, AcornStatus.CARRY)){   //check player can pick up acorn and change status accordingly
					Instantiate(soundPrefab); // Play sound
					hud.GetComponent<Hud>().ActivateHappy();
					isActive = false;
					// Disabling the whole object stops further triggers; isActive also guards
					// against a second trigger arriving in the same physics step.
					gameObject.SetActiveRecursively(false); //make acorn inactive
				}
			}
			
		}
	}
}
