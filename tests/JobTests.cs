/*
 * Drives the game through Play.Command the way typed commands would, then reads the results
 * straight from scene objects and statics rather than from the printed screen. Run resets the quit
 * flag and held keys and loads a scene, Do sends more commands into the scene already running, and
 * Main reaches the main scene through the instructions screen's difficulty buttons, so each round
 * starts as a player's would. Because GameObject.scene, Input, Application and the other statics
 * are shared by every test, the assembly attribute makes the tests run one at a time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of the game, driven through example/Play.cs as the start command drives it
public class JobTests {

	static void Run(string scene, params string[] lines){
		// Load then resets the level request and object list; statics such as Screen.showCursor
		// and fog density keep what the last test left until a script sets them.
		Application.quit = false;
		Input.held.Clear();
		Play.Load(scene);
		Do(lines);
	}

	static void Do(params string[] lines){
		foreach (string line in lines) Play.Command(line);
	}

	// Main, reached by clicking a difficulty button: easy at x 150, normal 500, hard 800
	static void Main(int x){
		// Two commands: the mouse frame moves the pointer onto the button, the click frame presses
		// it.
		Run("instructions", "mouse " + x + " 700", "click");
	}

	static void DeliverAll(){
		// Each acorn reaches the teacup before the next is fetched, because a second acorn is not
		// picked up while one is carried.
		foreach (string acorn in new[] { "Acorn0", "Acorn1", "Acorn2" }) Do("walk " + acorn, "walk Teacup");
	}

	static GameObject Obj(string name){ return Play.Find(name); }
	static string Text(string name){ return Obj(name).GetComponent<GUIText>().text; }
	static GUITexture Tex(string name){ return Obj(name).GetComponent<GUITexture>(); }
	/// <summary>
	/// Unlike Obj, this also counts inactive objects.
	/// </summary>
	static int Count(string name){ return GameObject.scene.FindAll(go => go.name == name).Count; }

	[Fact]
	public void IntroFadesThenLoadsTitle(){
		// wait 1 runs 50 frames; Run reloads the intro, so the next check counts 180 frames from a
		// fresh start and the extra 10 frames cross into the title.
		Run("intro", "wait 1");
		Assert.False(Screen.showCursor);
		Assert.Equal(0.5f, Tex("Logo").color.a, 2);
		Run("intro", "wait 3.6");
		Assert.Equal("intro", Play.scene);
		Do("wait 0.2");
		Assert.Equal("title", Play.scene);
	}

	[Fact]
	public void TitleOpensInstructionsOnEnterOnly(){
		Run("title", "key F");
		Assert.Equal("title", Play.scene);
		Run("title", "key KeypadEnter");
		Assert.Equal("instructions", Play.scene);
	}

	[Fact]
	public void InstructionsShowTheHoveredDifficultyAndStartIt(){
		Run("instructions", "wait 1");
		Assert.True(Screen.showCursor);
		Assert.Equal(30f, Obj("ScrollingBox").transform.rotation.eulerAngles.y, 1);
		string[] names = { "easy", "norm", "hard" }, scrolls = { "Easy", "Norm", "Hard" };
		for (int i = 0; i < 3; i++){
			// The x values are 150, 500 and 850.
			Do("mouse " + (150 + 350 * i) + " 700");
			Assert.Equal("Instructions BG " + names[i], Tex("Instructions").texture.name);
			Assert.Equal("Instruct" + scrolls[i] + "Scroll", Obj("ScrollingBox").renderer.material.mainTexture.name);
		}
		// y 100 is off every button, so nothing is hovered and the click starts nothing.
		Do("mouse 500 100", "click");
		Assert.Equal("Instructions BG", Tex("Instructions").texture.name);
		Do("mouse 500 700", "click");
		Assert.Equal("main", Play.scene);
		Assert.Equal(601, Game.MaxTime);
	}

	[Fact]
	public void DifficultySetsUpMain(){
		float[] slopes = { 45, 40, 30 }, jumps = { 1.9f, 1.68f, 0.4f }, fogs = { 0.001f, 0.005f, 0.01f };
		string[] times = { "12:00", "10:00", "6:00" };
		for (int i = 0; i < 3; i++){
			Main(150 + 350 * i);
			Assert.Equal(slopes[i], Obj("Player").GetComponent<CharacterController>().slopeLimit);
			Assert.Equal(jumps[i], Obj("Player").GetComponent<ThirdPersonController>().jumpHeight);
			Assert.Equal(times[i], Text("Timer"));
			// Obj finds only active objects, so Rain is present and active on hard alone.
			Assert.Equal(i == 2, Obj("Rain") != null);
			Assert.Equal(i == 2 ? "RainSky" : "Sky", Obj("Main Camera").GetComponent<Skybox>().material.name);
			Assert.Equal(fogs[i], RenderSettings.fogDensity);
		}
	}

	[Fact]
	public void AnAcornIsPickedUpOnlyWhileNoneIsCarried(){
		Main(150);
		Do("walk Acorn0");
		Assert.Null(Obj("Acorn0"));
		// The clone plays because MainScene started the prefab's source and Instantiate copies its
		// fields.
		Assert.True(Obj("PickupSound(Clone)").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("HappyHud", Tex("Hud").texture.name);
		Do("walk Acorn1");
		Assert.NotNull(Obj("Acorn1"));
		// Still one clone, so the walk while carrying made no second pickup.
		Assert.Equal(1, Count("PickupSound(Clone)"));
	}

	[Fact]
	public void HudShowsDistancesAndSymbols(){
		Main(150);
		Assert.Equal("25", Text("AcornDist0")); // 50 units away
		Assert.Equal(0.9975f, Obj("AcornDist0").GetComponent<GUIText>().material.color.r, 4);
		Assert.Equal("45", Text("TeacupDist"));
		Do("walk Acorn0");
		Assert.Equal("--", Text("AcornDist0"));
		Assert.True(Tex("AcornPaw0").color.a > 0);
		Do("walk Teacup");
		Assert.Equal("", Text("AcornDist0"));
		Assert.Equal(0, Tex("AcornPaw0").color.a);
		Assert.True(Tex("AcornCheck0").color.a > 0);
		Main(800);
		Assert.Equal("??", Text("AcornDist0"));
		Assert.Equal("??", Text("TeacupDist"));
	}

	[Fact]
	public void DeliveringAllAcornsMakesTheFaucetAppear(){
		Main(150);
		foreach (string acorn in new[] { "Acorn0", "Acorn1", "Acorn2" }){
			Assert.Null(Obj("Faucet(Clone)"));
			Do("walk " + acorn, "wait 6", "walk Teacup");
			Assert.Equal("HappyHud", Tex("Hud").texture.name);
		}
		Assert.Equal(3, GameObject.scene.FindAll(go => go.name == "AcornVisual(Clone)" && go.transform.position.y >= 2.5f).Count);
		Assert.NotNull(Obj("Faucet(Clone)"));
		Assert.Equal("", Text("TeacupDist"));
	}

	[Fact]
	public void FaucetMovesTheCameraAndSpawnsWaterOnce(){
		Main(150);
		DeliverAll();
		// Walking on twice checks that the water spawns only once.
		Do("walk Faucet(Clone)", "walk Faucet(Clone)");
		Assert.False(Obj("Player").GetComponent<ThirdPersonCamera>().enabled);
		Transform cam = Obj("Main Camera").transform;
		Assert.Equal(new[] { 38.7f, 7.7f, 57.2f, 22, 220, 0 }, new[] { cam.position.x, cam.position.y, cam.position.z, cam.rotation.eulerAngles.x, cam.rotation.eulerAngles.y, cam.rotation.eulerAngles.z });
		Assert.Equal(1, Count("Water(Clone)"));
	}

	[Fact]
	public void RisingWaterStopsTheCountdownThenEndsTheRound(){
		Main(150);
		DeliverAll();
		// 0.1 s is 5 frames.
		Do("walk Faucet(Clone)", "wait 0.1");
		string time = Text("Timer");
		Do("wait 6");
		Assert.Equal(time, Text("Timer"));
		Assert.Equal("HappyHud", Tex("Hud").texture.name);
		Transform level = Obj("WaterLevel(Clone)").transform;
		Assert.True(level.position.y > 0.5f && level.localScale.x > 1.2f);
		Do("wait 4");
		Assert.Equal("gameover", Play.scene);
	}

	[Fact]
	public void CountdownTurnsRedGrowsSpeedsUpTheMusicAndLoses(){
		Main(800); // 361 s
		Do("wait 179");
		Assert.Equal("bgNormal", Obj("Timer").GetComponent<AudioSource>().clip.name);
		// 179 s then 2.5 s: 181.5 s, 9075 frames, of the 361 have run.
		Do("wait 2.5");
		GUIText text = Obj("Timer").GetComponent<GUIText>();
		Assert.Equal("2:59", text.text);
		Assert.Equal(0.497f, text.material.color.g, 2);
		Assert.Equal(60, text.fontSize);
		Assert.Equal("bgFast", Obj("Timer").GetComponent<AudioSource>().clip.name);
		Do("wait 121");
		Assert.Equal("bgFaster", Obj("Timer").GetComponent<AudioSource>().clip.name);
		// F stays held through all 200 frames of the wait; releasing it keeps later waits free of
		// it.
		Do("hold F", "wait 4", "release F");
		Assert.Equal("0:10", Text("Timer"));
		// 9.8 s more leaves the round running; the next 0.5 s ends it.
		Do("wait 9.8");
		Assert.Equal("main", Play.scene);
		Do("wait 0.5");
		Assert.Equal("gameover_lose", Play.scene);
	}

	[Fact]
	public void HappyFaceLastsFiveSecondsAfterTheLastCall(){
		Main(150);
		// After the teacup visit at 3 s, 4.9 s more still shows the happy face and 0.2 s after
		// that it is gone.
		Do("walk Acorn0", "wait 3", "walk Teacup", "wait 4.9");
		Assert.Equal("HappyHud", Tex("Hud").texture.name);
		Do("wait 0.2");
		Assert.Equal("Hud", Tex("Hud").texture.name);
	}

	[Fact]
	public void GameoverOpensInstructionsOnEnter(){
		Run("gameover", "key Return");
		Assert.Equal("instructions", Play.scene);
		Run("gameover_lose", "key KeypadEnter");
		Assert.Equal("instructions", Play.scene);
	}

	[Fact]
	public void EscapeInMainQuits(){
		Main(150);
		Do("key Escape");
		Assert.True(Application.quit);
	}

	// The teacup's rules: an empty-handed visit changes nothing, and the faucet appears only once
	[Fact]
	public void TeacupRules(){
		Main(150);
		// A visit with nothing carried.
		Do("walk Teacup");
		Assert.Equal("Hud", Tex("Hud").texture.name);
		Assert.Equal(0, Count("AcornVisual(Clone)"));
		Assert.Equal(0, Tex("AcornCheck0").color.a);
		DeliverAll();
		Do("walk Teacup", "walk Teacup");
		Assert.Equal(1, Count("Faucet(Clone)"));
	}
}
