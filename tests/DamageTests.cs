/*
 * Checks damage to Samus: the two-digit health display, knockback, blinking, invulnerability after
 * a hit, death leading to each level's dead screen, the dead screens' menu and the F1/F2 level
 * switcher.
 */
using UnityEngine;
using Xunit;

public class DamageTests {
	[Fact]
	public void DamageShowsOnHudKnocksBackAndBlinks() {
		Samus samus = Play.Room();
		// The hit comes from one unit to her right and pushes her left of x 3.5. 15 damage leaves
		// her at 15, shown as tens digit one and units digit five, and starts a looping warning
		// sound on the HUD.
		samus.takeDamage(15, samus.transform.position + Vector3.right);
		Assert.Equal(15, samus.health);
		Assert.Equal("one", samus.healthHUD.sprend10.sprite.name);
		Assert.Equal("five", samus.healthHUD.sprend1.sprite.name);
		AudioSource warning = samus.healthHUD.GetComponent<AudioSource>();
		Assert.True(warning.isPlaying && warning.loop);
		bool blinked = false;
		for (int i = 0; i < 10; i++) {
			Scenes.Hold(1);
			blinked |= samus.sprend.sprite == null;
		}
		Assert.True(blinked);
		Assert.True(samus.transform.position.x < 3.5f);
	}

	[Fact]
	public void HudShowsTwoDigitsAndNoHurtDuringIFrames() {
		Samus samus = Play.Room();
		// The value 157 shows as tens digit five and units digit seven, so no hundreds digit
		// appears.
		samus.healthHUD.UpdateSprites(157);
		Assert.Equal("five", samus.healthHUD.sprend10.sprite.name);
		Assert.Equal("seven", samus.healthHUD.sprend1.sprite.name);
		Zoomer zoomer = Object.FindObjectOfType<Zoomer>();
		Collider body = samus.SpriteGameObject.GetComponent<Collider>();
		// Two touches in a row cost only one hit's damage, leaving her at 22.
		zoomer.ColliderHandler(body);
		zoomer.ColliderHandler(body);
		Assert.Equal(22, samus.health);
	}

	[Theory]
	[InlineData("FINAL_LEVEL_1", "DeadScreen")]
	[InlineData("_Custom_Level", "DeadScreenCustom")]
	public void DeathFreezesPlaysDieAndLoadsDeadScreen(string level, string deadScreen) {
		Scenes.Load(level);
		Scenes.Frames(430);
		Samus samus = Object.FindObjectOfType<Samus>();
		// Samus freezes and the die clip plays. The level stays loaded for 140 frames, and that
		// level's own dead screen follows within 10 more.
		samus.takeDamage(30, Vector3.zero);
		Scenes.Hold(1, KeyCode.Return);
		Assert.True(samus.characterFrozen);
		Assert.Equal("die", Object.FindObjectOfType<CameraFollow>().audioSource.lastPlayed.name);
		Scenes.Frames(140);
		Assert.Equal(level, Application.loadedLevelName);
		Scenes.Frames(10);
		Assert.Equal(deadScreen, Application.loadedLevelName);
	}

	[Theory]
	[InlineData("DeadScreen", "FINAL_LEVEL_1")]
	[InlineData("DeadScreenCustom", "_Custom_Level")]
	public void DeadScreensContinueOrReturnToTitle(string screen, string level) {
		Scenes.Load(screen);
		// Two RightShift presses come back to the entry that continues into the level. One press
		// selects the entry that returns to the title screen.
		Scenes.Hold(1, KeyCode.RightShift);
		Scenes.Hold(1, KeyCode.RightShift);
		Scenes.Hold(1, KeyCode.Return);
		Assert.Equal(level, Application.loadedLevelName);
		Scenes.Load(screen);
		Scenes.Hold(1, KeyCode.RightShift);
		Scenes.Hold(1, KeyCode.Return);
		Assert.Equal("TitleScreen", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSwitcherLoadsEitherLevel() {
		// Engine.Clear empties the scene, so only the switcher object is present when F2 or F1 is
		// pressed.
		Engine.Clear();
		Scenes.Add<F1s>(new GameObject("F1s"));
		Scenes.Hold(1, KeyCode.F2);
		Assert.Equal("_Custom_Level", Application.loadedLevelName);
		Engine.Clear();
		Scenes.Add<F1s>(new GameObject("F1s"));
		Scenes.Hold(1, KeyCode.F1);
		Assert.Equal("FINAL_LEVEL_1", Application.loadedLevelName);
	}
}
