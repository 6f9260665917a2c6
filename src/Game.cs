/*
 * Keeps difficulty settings in static properties that outlive scene loads; Instructions calls one
 * SetDiff method before loading the main scene, where Player, Timer, Rain and SkyboxChooser read
 * them. Before any call, all stay zero or false.
 */
using UnityEngine;

public class Game : MonoBehaviour {

	public static float JumpHeight { get; private set; }
	public static int MaxTime { get; private set; }
	public static bool ShowAcornDist { get; private set; }
	public static bool ShowTeacupDist { get; private set; }
	public static int SlopeLimit { get; private set; }
	public static bool IsRaining { get; private set; }
	public static float FogDensity { get; private set; }

	// Update is called once per frame
	void Update () {
		// Quit game if Escape is pressed
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
	}

	public static void SetDiffEasy(){
		JumpHeight = 1.9f;
		// Seconds; the extra second lets the timer first show 12:00.
		MaxTime = 721;
		ShowAcornDist = true;
		ShowTeacupDist = true;
		SlopeLimit = 45;
		IsRaining = false;
		FogDensity = 0.001f;
	}

	public static void SetDiffNorm(){
		JumpHeight = 1.68f;
		MaxTime = 601;
		ShowAcornDist = true;
		ShowTeacupDist = true;
		SlopeLimit = 40;
		IsRaining = false;
		FogDensity = 0.005f;
	}

	public static void SetDiffHard(){
		JumpHeight = 0.4f;
		MaxTime = 361;
		ShowAcornDist = false;
		ShowTeacupDist = false;
		SlopeLimit = 30;
		IsRaining = true;
		FogDensity = 0.01f;
	}
}
