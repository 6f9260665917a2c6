/*
 * Picks the rain or clear skybox material on start from the difficulty's rain setting.
 */
using UnityEngine;

public class SkyboxChooser : MonoBehaviour {

	public Material skyboxNoRain;
	public Material skyboxRain;

	// Use this for initialization
	void Start () {
		if (Game.IsRaining){
			GetComponent<Skybox>().material = skyboxRain;
		} else {
			GetComponent<Skybox>().material = skyboxNoRain;
		}
	}
}
