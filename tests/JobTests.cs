using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of the game, driven through example/Play.cs as the start command drives it
public class JobTests {

	static void Run(string scene, params string[] lines){
		Application.quit = false;
		Input.held.Clear();
		Play.Load(scene);
		foreach (string line in lines) Play.Command(line);
	}

	[Fact]
	public void IntroFadesThenLoadsTitle(){
		Run("intro", "wait 1");
		Assert.False(Screen.showCursor);
		Assert.Equal(0.5f, Play.Find("Logo").GetComponent<GUITexture>().color.a, 2);
		Run("intro", "wait 3.6");
		Assert.Equal("intro", Play.scene);
		Play.Command("wait 0.2");
		Assert.Equal("title", Play.scene);
	}
}
