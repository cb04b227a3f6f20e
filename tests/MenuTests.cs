/*
 * Runs every test in the assembly one at a time, because they share one loaded scene and static
 * state. On the win screen, only Return leads to the title.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {
	[Fact]
	public void WinScreenReturnLoadsTitle() {
		Scenes.Load("WinScreen");
		Scenes.Hold(1, KeyCode.A);
		Assert.Equal("WinScreen", Application.loadedLevelName);
		Scenes.Hold(1, KeyCode.Return);
		Assert.Equal("TitleScreen", Application.loadedLevelName);
	}
}
