using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {
	[Fact]
	public void WinScreenReturnLoadsTitle() {
		Engine.Clear();
		Application.levelToLoad = null;
		new GameObject("WinScreen").AddComponent<WinScreen>();
		Engine.RunFrame(1 / 60f, KeyCode.A);
		Assert.Null(Application.levelToLoad);
		Engine.RunFrame(1 / 60f, KeyCode.Return);
		Assert.Equal("TitleScreen", Application.levelToLoad);
	}
}
