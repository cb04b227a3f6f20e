/*
 * Checks the title screen's menu and the intro of the first level.
 */
using UnityEngine;
using Xunit;

public class HostTests {
	[Fact]
	public void TitleScreenLeadsToEitherLevel() {
		Scenes.Load("TitleScreen");
		// After one Return, RightShift and then Return loads the custom level. Return twice loads
		// the first level.
		Scenes.Hold(1, KeyCode.Return);
		Scenes.Hold(1, KeyCode.RightShift);
		Scenes.Hold(1, KeyCode.Return);
		Assert.Equal("_Custom_Level", Application.loadedLevelName);
		Scenes.Load("TitleScreen");
		Scenes.Hold(1, KeyCode.Return);
		Scenes.Hold(1, KeyCode.Return);
		Assert.Equal("FINAL_LEVEL_1", Application.loadedLevelName);
		Assert.NotNull(Object.FindObjectOfType<Samus>());
	}

	[Fact]
	public void IntroHoldsSamusThenSheWalks() {
		Scenes.Load("FINAL_LEVEL_1");
		Samus samus = Object.FindObjectOfType<Samus>();
		AudioSource music = Object.FindObjectOfType<CameraFollow>().GetComponent<AudioSource>();
		Scenes.Frame(KeyCode.RightArrow);
		Assert.True(music.isPlaying);
		Assert.Equal("introSong", music.lastPlayed.name);
		bool flashed = false;
		// The intro holds Samus at x 4 for about 420 frames despite RightArrow, showing
		// introsprite2 at some point. Thirty frames later she is free and past x 5, and normalRoom
		// has replaced introSong.
		for (int i = 1; i < 420; i++) {
			Scenes.Frame(KeyCode.RightArrow);
			flashed |= samus.sprend.sprite != null && samus.sprend.sprite.name == "introsprite2";
		}
		Assert.True(flashed);
		Assert.Equal(4, samus.transform.position.x);
		Scenes.Frames(30, KeyCode.RightArrow);
		Assert.False(samus.characterFrozen);
		Assert.True(samus.transform.position.x > 5);
		Assert.True(music.isPlaying);
		Assert.Equal("normalRoom", music.lastPlayed.name);
	}
}
