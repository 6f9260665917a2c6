using UnityEngine;

public enum AcornStatus{ TREE, CARRY, TEACUP }

public class Player : MonoBehaviour {

	public bool singleAcornCarry = true; // Player can carry one acorn at a time

	/// <summary>
	/// Indexed by Acorn.id, so ids must be 0 to 2.
	/// </summary>
	AcornStatus[] acornStatus; // Each acorn has a status either carried by player, at teacup, at original place
	public GUIText teacupDist;
	// UI to display acorn status
	public GUITexture[] acornPaws = new GUITexture[3];
	public GUITexture[] acornChecks = new GUITexture[3];
	public GUIText[] acornDists = new GUIText[3];
	// Components needed to calc dist
	public GameObject[] acorns = new GameObject[3];
	public GameObject teacup;
	public GameObject acornPrefab;
	public GameObject faucetPrefab;
	public Camera camera;
	public GameObject hud;

	bool faucetAppeared;

	void Start(){
		Screen.showCursor = false; //hide cursor
		GetComponent<CharacterController>().slopeLimit = Game.SlopeLimit;
		GetComponent<ThirdPersonController>().jumpHeight = Game.JumpHeight;
		acornStatus = new AcornStatus[3];
		for (int i = 0; i < 3; i++) {
			acornStatus[i] = AcornStatus.TREE;
			// Distance text starts black until ShowDist colours it.
			acornDists[i].material.color = new Color(0f, 0f, 0f);
		}
		faucetAppeared = false;
	}

	void Update(){
		UpdateHud();
	}

	// Triggered when collider is hit
	void OnTriggerEnter(Collider c){
		if (c.gameObject.CompareTag("teacup")){
			int teacupFilled = 0;
			for (int i = 0; i < 3; i++) {
				// Drops acorns if player is carrying
				if (acornStatus[i] == AcornStatus.CARRY){
					// A visual acorn drops into the cup at a random offset above it.
					Instantiate(acornPrefab, c.gameObject.transform.position + new Vector3(Random.Range(-1f,1f), Random.Range(2.5f, 4.5f), Random.Range(-1f,1f)), Quaternion.identity);
					hud.GetComponent<Hud>().ActivateHappy();
					// This does not change CARRY to CARRY, so the single-carry check in
					// ChangeAcornStatus is not hit.
					ChangeAcornStatus (i, AcornStatus.TEACUP);
				}

				// Calc amount of acorns at the tea cup
				if (acornStatus[i] == AcornStatus.TEACUP){
					teacupFilled++;
				}
			}

			// If all the acorns are at the tea cup then faucet is activated
			if (teacupFilled == 3 && !faucetAppeared){
				GameObject faucet = Instantiate(faucetPrefab) as GameObject;
				faucet.GetComponentInChildren<FaucetSwitch>().player = gameObject;
				faucet.GetComponentInChildren<FaucetSwitch>().camera = camera;
				faucet.GetComponentInChildren<FaucetSwitch>().hud = hud;
				faucetAppeared = true;
			}
		}
	}

	// For other scripts to change acorn status
	public bool ChangeAcornStatus (int acornId, AcornStatus newStatus){
		// With single carry on, only one acorn may be CARRY at a time; other transitions always
		// succeed.
		if (singleAcornCarry && newStatus == AcornStatus.CARRY){
			bool carrying = false;
			for (int i = 0; i < 3; i++){
				if (acornStatus[i] == AcornStatus.CARRY){
					carrying = true;
				}
			}
			if (carrying){
				return false;
			}
		}

		acornStatus[acornId] = newStatus;
		return true;
	}

	// Update the values for distance and symbols
	void UpdateHud(){
		for (int i = 0; i < 3; i++) {
			// Change text
			if (acornStatus[i] == AcornStatus.CARRY){
				// A carried acorn has no distance to show.
				acornDists[i].text = "--";
			} else if (acornStatus[i] == AcornStatus.TEACUP) {
				acornDists[i].text = string.Empty;
			} else {
				// Update dists
				ShowDist(acornDists[i], GetDistFromPlayer(acorns[i]));
				// Hide distance if difficulty disables it
				if (!Game.ShowAcornDist){
					acornDists[i].text = "??";
				}
			}

			// Hide all symbols
			HideGui(acornPaws[i]);
			HideGui (acornChecks[i]);

			// Show respective symbol
			if (acornStatus[i] == AcornStatus.CARRY){
				ShowGui(acornPaws[i]);
			} else if (acornStatus[i] == AcornStatus.TEACUP){
				ShowGui(acornChecks[i]);
			}
		}

		// Update teacup dist
		if (!faucetAppeared){
			ShowDist(teacupDist, GetDistFromPlayer(teacup));
			// Hide distance if difficulty disables it
			if (!Game.ShowTeacupDist){
				teacupDist.text = "??";
			}
		} else {
			teacupDist.text = string.Empty;
		}
	}

	void HideGui(GUITexture symbol){
		symbol.color = new Color (symbol.color.r, symbol.color.g, symbol.color.b, 0);
	}

	void ShowGui(GUITexture symbol){
		// Unity colour components range from 0 to 1, so 255 is clamped to full opacity.
		symbol.color = new Color (symbol.color.r, symbol.color.g, symbol.color.b, 255);
	}

	float GetDistFromPlayer(GameObject go){
		// Halves the world distance and rounds to a whole number, e.g. 37 units shows as 18 (a half rounds to even).
		return (float)System.Math.Round (Vector3.Distance(go.transform.position, transform.position)/2);
	}

	void ShowDist(GUIText txt, float dist){
		// Colour fades from magenta toward black as distance nears 500 (half of 1000 units), e.g.
		// 250 gives g = 0.75.
		float g = (float)(1 - System.Math.Pow((dist/500), 2));
		txt.text = dist.ToString ();
		txt.material.color = new Color(g,0,g);
	}
}
