using UnityEngine;

public class Instructions : MonoBehaviour {

	public GUISkin skin;
	public GameObject scrollingBox;

	Rect rectEasy;
	Rect rectNorm;
	Rect rectHard;

	Texture easyRo;
	Texture normRo;
	Texture hardRo;
	Texture def;

	Texture easyRoScroll;
	Texture normRoScroll;
	Texture hardRoScroll;

	int sh, sw;
	float top, w, h;
	
	// Use this for initialization
	void Start () {
		Screen.showCursor = true; // show cursor
		sh = Screen.height; sw = Screen.width; // screen height and width
		// Button size is fixed in pixels while positions scale with the screen, so buttons can
		// overlap on narrow screens.
		top = sh*0.84f; w = 330; h = 95; // y coord, width and height
		// Define rect of buttons
		rectEasy = new Rect (sw*0.06f, top, w, h);
		// The x fractions space the three buttons roughly a third of the screen apart.
		rectNorm = new Rect (sw*0.366f, top, w, h);
		rectHard = new Rect (sw*0.683f, top, w, h);

		easyRo = Resources.Load ("Instructions BG easy") as Texture; // easy hover bg
		normRo = Resources.Load ("Instructions BG norm") as Texture;
		hardRo = Resources.Load ("Instructions BG hard") as Texture;
		def = Resources.Load ("Instructions BG") as Texture; // no button id located under cursor bg

		easyRoScroll = Resources.Load("InstructEasyScroll") as Texture;
		normRoScroll = Resources.Load("InstructNormScroll") as Texture;
		hardRoScroll = Resources.Load("InstructHardScroll") as Texture;
	}

	// Responsible for drawing UI
	void OnGUI() {
		GUI.skin = skin;
		// Start game if button is pressed
		if(GUI.Button(rectEasy, string.Empty)){
			// Set to easy difficulty
			Game.SetDiffEasy();
			// Difficulty must be set before loading main, because Player, Timer, Rain and
			// SkyboxChooser read it in Start.
			Application.LoadLevel("main"); //Start game
		} else if(GUI.Button(rectNorm, string.Empty)){
			// Set to normal difficulty
			Game.SetDiffNorm();
			Application.LoadLevel("main"); //Start game
		} else if(GUI.Button(rectHard, string.Empty)){
			// Set to hard difficulty
			Game.SetDiffHard();
			Application.LoadLevel("main"); //Start game
		}

		// Change bg if button is hovered
		if (rectEasy.Contains(Event.current.mousePosition)){
			scrollingBox.renderer.material.mainTexture = easyRoScroll;
			guiTexture.texture = easyRo;
		} else if (rectNorm.Contains(Event.current.mousePosition)){
			scrollingBox.renderer.material.mainTexture = normRoScroll;
			guiTexture.texture = normRo;
		} else if (rectHard.Contains(Event.current.mousePosition)){
			scrollingBox.renderer.material.mainTexture = hardRoScroll;
			guiTexture.texture = hardRo;
		} else {
			guiTexture.texture = def;
		}
	}
}
