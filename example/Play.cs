// The engine's part and no more: it builds each scene's objects as Unity's inspector would, runs
// the frames, takes the player's typed commands and prints what the screen shows.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Play {

	/// <summary>
	/// Frame sets Time.deltaTime to this each frame, and wait turns seconds into frames by rounding
	/// seconds / Step: wait 3.6 gives 180 frames, wait 0.2 gives 10.
	/// </summary>
	public const float Step = 0.02f; // seconds a frame
	/// <summary>
	/// Set only by Load, so it names the scene now built; Show prints it and tests read it to see
	/// that a LoadLevel was carried out.
	/// </summary>
	public static string scene;

	static void Main(){
		Load("intro");
		string line;
		while ((line = Console.ReadLine()) != null){
			Console.Write(Command(line));
			// Checked after printing, so the screen that reports the quit is still shown before
			// the program exits.
			if (Application.quit) return;
		}
	}

	// Runs one typed command and returns what the screen shows after it
	public static string Command(string line){
		// Splitting at most once keeps everything after the first space as one argument, so "walk
		// Faucet(Clone)" looks up the whole name and "mouse 500 700" keeps "500 700" for the
		// number parse below.
		string[] w = line.Trim().Split(' ', 2);
		string arg = w.Length > 1 ? w[1] : "";
		KeyCode key;
		// Each space-separated piece becomes a float in the invariant culture, or NaN when it is
		// not a number; "wait abc" gives NaN, which fails the >= 0 test and falls through to the
		// unknown-command reply.
		float[] xy = Array.ConvertAll(arg.Split(' '), s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN);
		bool isKey = Enum.TryParse(arg, true, out key);
		// Looked up before the verb is known; only walk uses them, and a missing or inactive name
		// gives null, which turns walk into an unknown command.
		GameObject player = Find("Player"), other = Find(arg);
		// Stops early once a script quits; "wait 0" runs no frame but still returns the screen.
		if (w[0] == "wait" && xy.Length == 1 && xy[0] >= 0){
			for (int n = (int)Math.Round(xy[0] / Step); n > 0 && !Application.quit; n--) Frame();
		} else if (w[0] == "key" && isKey){
			// Frame clears the down set after its OnGUI pass, so GetKeyDown sees the press in
			// exactly this one frame.
			Input.down.Add(key);
			Frame();
		} else if (w[0] == "hold" && isKey){
			// Runs no frame: a held key takes effect from the next frame that a later command
			// runs, and stays until release.
			Input.held.Add(key);
		} else if (w[0] == "release" && isKey){
			Input.held.Remove(key);
		} else if (w[0] == "mouse" && xy.Length == 2 && !float.IsNaN(xy[0] + xy[1])){
			Event.current.mousePosition = new Vector2(xy[0], xy[1]);
			Frame();
		} else if (line.Trim() == "click"){
			// Like a down key, the click lasts one frame: GUI.Button is true only during this
			// frame's OnGUI, and Frame clears the flag.
			GUI.click = true;
			Frame();
		} else if (w[0] == "walk" && player != null && other != null){
			// The player steps onto the object: both get the other's collider
			Touch(player, other);
			Touch(other, player);
			Frame();
		} else {
			// No frame runs and no screen is returned, so time and state stay as they were.
			return "unknown command: " + line + "\n";
		}
		return Show();
	}

	public static GameObject Find(string name){
		// Only the scene list is searched, so prefabs built with inScene false are never found;
		// among active objects sharing a name, the first added wins.
		return GameObject.scene.Find(go => go.active && go.name == name);
	}

	static void Touch(GameObject go, GameObject other){
		// A copy of the list is walked, so a handler that adds or removes components cannot break
		// the enumeration.
		foreach (Component c in go.components.ToArray()){
			if (c is MonoBehaviour) ((MonoBehaviour)c).Call("OnTriggerEnter", other.GetComponent<Collider>());
		}
	}

	// Start once before the first Update, then Update, then OnGUI; a level asked for loads at the
	// end, and its first frame runs so that the screen shows it
	static void Frame(){
		// Each message goes to every script before the next message starts, so all Starts of a
		// frame run before any Update; objects that Instantiate adds during the frame are missing
		// from this snapshot and first run next frame.
		Time.deltaTime = Step;
		GameObject[] now = GameObject.scene.ToArray();
		foreach (string message in new[] { "Start", "Update", "OnGUI" }){
			foreach (GameObject go in now){
				foreach (Component c in go.components.ToArray()){
					MonoBehaviour b = c as MonoBehaviour;
					// A started script skips Start, an unstarted one skips Update and OnGUI, so a
					// script enabled only after this frame's Start pass gets its Start next frame
					// before its first Update. Active and enabled are checked per call, so a
					// script turned off earlier in the same pass is skipped.
					if (b == null || !go.active || !b.enabled || b.started == (message == "Start")) continue;
					b.started = true;
					b.Call(message);
				}
			}
		}
		// Cleared only after all three passes, so both Update and OnGUI see this frame's presses.
		Input.down.Clear();
		GUI.click = false;
		// LoadLevel only records a name; the load waits until the frame is over, then the new
		// scene's first frame runs at once, recursing again if that frame asks for another level.
		if (Application.level == null) return;
		Load(Application.level);
		Frame();
	}

	public static void Load(string name){
		scene = name;
		// Clearing the request stops the Frame that called Load from loading the same level a
		// second time.
		Application.level = null;
		// Only the object list is reset: statics such as Screen.showCursor,
		// RenderSettings.fogDensity and held keys keep their values into the new scene. An unknown
		// name leaves an empty scene.
		GameObject.scene.Clear();
		switch (name){
		case "intro":
			Add("Logo", true, typeof(GUITexture), typeof(Intro)).GetComponent<GUITexture>().texture = Art<Texture>("Logo");
			break;
		case "title":
			Add("Title", true, typeof(Title));
			break;
		case "instructions":
			GameObject box = Add("ScrollingBox", true, typeof(Renderer), typeof(InstructionsScrolling));
			box.GetComponent<InstructionsScrolling>().step = 3;
			Instructions inst = Add("Instructions", true, typeof(GUITexture), typeof(Instructions)).GetComponent<Instructions>();
			inst.skin = Art<GUISkin>("Skin");
			inst.scrollingBox = box;
			break;
		case "main":
			MainScene(Add("Hud", true, typeof(GUITexture), typeof(Hud)));
			break;
		case "gameover":
		case "gameover_lose":
			Add("Gameover", true, typeof(Gameover));
			break;
		}
	}

	/// <summary>
	/// Objects added with inScene false act as prefabs: they live only in script fields and enter
	/// the scene through Object.Instantiate, which names each copy with "(Clone)" added.
	/// </summary>
	static void MainScene(GameObject hud){
		hud.GetComponent<GUITexture>().texture = Art<Texture>("Hud");
		Add("Game", true, typeof(Game));
		Add("Rain", true, typeof(Rain));
		Timer timer = Add("Timer", true, typeof(GUIText), typeof(AudioSource), typeof(Timer)).GetComponent<Timer>();
		timer.guiText.fontSize = 50;
		timer.bgNormal = Art<AudioClip>("bgNormal");
		timer.bgFast = Art<AudioClip>("bgFast");
		timer.bgFaster = Art<AudioClip>("bgFaster");
		GameObject cam = Add("Main Camera", true, typeof(Camera), typeof(Skybox), typeof(SkyboxChooser));
		cam.GetComponent<SkyboxChooser>().skyboxNoRain = Art<Material>("Sky");
		cam.GetComponent<SkyboxChooser>().skyboxRain = Art<Material>("RainSky");

		GameObject sound = Add("PickupSound", false, typeof(AudioSource));
		sound.GetComponent<AudioSource>().clip = Art<AudioClip>("pickup");
		// The prefab's source is set playing here, and Instantiate copies each component field by
		// field, so every clone starts with isPlaying true.
		sound.GetComponent<AudioSource>().Play(); // plays on awake
		GameObject water = Add("Water", false, typeof(TeaWater));
		GameObject level = water.GetComponent<TeaWater>().waterLevelPrefab = Add("WaterLevel", false, typeof(Renderer));
		level.transform.position = new Vector3(0, 0, -90);
		level.renderer.material.mainTexture = Art<Texture>("Tea");

		// Component order matters: GetComponent returns the first match and Frame runs scripts in
		// list order.
		GameObject go = Add("Player", true, typeof(CharacterController), typeof(ThirdPersonController), typeof(ThirdPersonCamera), typeof(Player));
		go.tag = "Player";
		Player player = go.GetComponent<Player>();
		player.hud = hud;
		player.camera = cam.GetComponent<Camera>();
		player.acornPrefab = Add("AcornVisual", false, typeof(Renderer));
		player.acornPrefab.renderer.material.mainTexture = Art<Texture>("Acorn");
		player.faucetPrefab = Add("Faucet", false, typeof(Collider), typeof(FaucetSwitch));
		player.faucetPrefab.transform.position = new Vector3(6, 0, -90);
		player.faucetPrefab.GetComponent<FaucetSwitch>().waterPrefab = water;
		player.teacup = Add("Teacup", true, typeof(Collider));
		player.teacup.tag = "teacup";
		player.teacup.transform.position = new Vector3(0, 0, -90);
		player.teacupDist = Add("TeacupDist", true, typeof(GUIText)).GetComponent<GUIText>();
		// With the player at the origin, Acorn0 at (30, 0, 40) is sqrt(30² + 40²) = 50 units away.
		Vector3[] at = { new Vector3(30, 0, 40), new Vector3(-60, 0, 80), new Vector3(200, 0, -150) };
		for (int i = 0; i < 3; i++){
			player.acornDists[i] = Add("AcornDist" + i, true, typeof(GUIText)).GetComponent<GUIText>();
			player.acornPaws[i] = Add("AcornPaw" + i, true, typeof(GUITexture)).GetComponent<GUITexture>();
			player.acornPaws[i].texture = Art<Texture>("Paw");
			player.acornChecks[i] = Add("AcornCheck" + i, true, typeof(GUITexture)).GetComponent<GUITexture>();
			player.acornChecks[i].texture = Art<Texture>("Check");
			player.acorns[i] = Add("Acorn" + i, true, typeof(Collider), typeof(Acorn));
			player.acorns[i].transform.position = at[i];
			Acorn acorn = player.acorns[i].GetComponent<Acorn>();
			acorn.id = i;
			acorn.soundPrefab = sound;
			acorn.hud = hud;
		}
	}

	static GameObject Add(string name, bool inScene, params Type[] types){
		GameObject go = new GameObject(name);
		// The constructor has already added a Transform, so it comes first; the given types follow
		// in order.
		foreach (Type t in types) go.AddComponent(t);
		if (inScene) GameObject.scene.Add(go);
		return go;
	}

	static T Art<T>(string name) where T : UnityEngine.Object, new(){
		// Assets are new objects with only a name set; Show prints these names and tests compare
		// them.
		return new T { name = name };
	}

	// What the screen shows
	static string Show(){
		// First a line for the scene and global settings, then one line per active object in the
		// order it joined the scene, listing only the parts it has.
		StringBuilder s = new StringBuilder();
		s.AppendLine("scene " + scene + ", cursor " + (Screen.showCursor ? "shown" : "hidden") + ", fog " + F(RenderSettings.fogDensity));
		foreach (GameObject go in GameObject.scene){
			if (!go.active) continue;
			s.Append("  " + go.name + " at " + V(go.transform.position) + " turned " + V(go.transform.rotation.eulerAngles));
			GUIText text = go.GetComponent<GUIText>();
			GUITexture tex = go.GetComponent<GUITexture>();
			Renderer r = go.GetComponent<Renderer>();
			Skybox sky = go.GetComponent<Skybox>();
			AudioSource audio = go.GetComponent<AudioSource>();
			if (text != null) s.Append(", text \"" + text.text + "\" colour (" + F(text.material.color.r) + ", " + F(text.material.color.g) + ", " + F(text.material.color.b) + ") size " + text.fontSize);
			// Alpha above 1 is shown as 1, so 1.4 prints "1".
			if (tex != null) s.Append(", texture " + tex.texture?.name + " alpha " + F(Math.Min(tex.color.a, 1)));
			if (r != null) s.Append(", texture " + r.material.mainTexture?.name);
			if (sky != null) s.Append(", sky " + sky.material?.name);
			if (audio != null && audio.isPlaying) s.Append(", plays " + audio.clip?.name);
			s.AppendLine();
		}
		if (Application.quit) s.AppendLine("the game quit");
		return s.ToString();
	}

	static string V(Vector3 v){
		return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")";
	}

	static string F(float f){
		// Up to three decimals, trailing zeros dropped, always with a dot: 2 prints "2", 0.5
		// prints "0.5", 0.0014 prints "0.001".
		return f.ToString("0.###", CultureInfo.InvariantCulture);
	}
}
