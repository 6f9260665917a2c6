using UnityEngine;

public class Rain : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (!Game.IsRaining){
			// Fog density is still applied below, even when the rain object is disabled.
			gameObject.SetActiveRecursively(false); // Disable rain
		}
		RenderSettings.fogDensity = Game.FogDensity;
	}
}
