/*
 * Checks weapon behaviour by building a room with Play.Room, driving input through the Scenes
 * helpers, and asserting on projectiles and on the returned Samus object's fields. Each test calls
 * Play.Room first. The assertions sit between input steps, so the length of each Hold or Frames
 * call decides which state gets checked.
 */
using UnityEngine;
using Xunit;

public class WeaponTests {
	static int Shots() {
		// Counts every Projectile the scene finds at that moment, so it tracks shots still alive
		// rather than shots fired.
		return Object.FindObjectsOfType<Projectile>().Length;
	}

	[Fact]
	public void BasicShotFliesRepeatsOnHoldAndDiesOnTileOrAge() {
		Samus samus = Play.Room();
		Scenes.Hold(1, KeyCode.S);
		Projectile shot = Object.FindObjectOfType<Projectile>();
		Assert.Equal(new Vector3(4.7f, 1.7f, 0), shot.transform.position);
		Assert.Equal(new Vector3(8, 0, 0), shot.GetComponent<Rigidbody>().velocity);
		// Holding S for 36 more steps must not add a second shot, but 2 steps later it must, which
		// pins the repeat-on-hold interval between those bounds.
		Scenes.Frames(36, KeyCode.S);
		Assert.Equal(1, Shots());
		Scenes.Frames(2, KeyCode.S);
		Assert.Equal(2, Shots());
		Scenes.Frames(200);
		Assert.Equal(0, Shots());
		// With MaxTimedLife set to 1 on the basicshot template, the upward shot is expected to
		// still exist after 55 steps and be gone 10 steps later.
		samus.basicshot.GetComponent<Projectile>().MaxTimedLife = 1;
		Scenes.Hold(1, KeyCode.UpArrow);
		Scenes.Hold(1, KeyCode.UpArrow, KeyCode.S);
		Scenes.Frames(55);
		Assert.Equal(1, Shots());
		Scenes.Frames(10);
		Assert.Equal(0, Shots());
	}

	[Fact]
	public void LongShotKeepsThreeOnScreenAndCountsThemOff() {
		Samus samus = Play.Room();
		samus.getLongShot();
		Scenes.Hold(120, KeyCode.S);
		Assert.Equal(3, samus.numShotsOnScreen);
		Assert.Equal(3, Shots());
		Scenes.Frames(200);
		Assert.Equal(0, samus.numShotsOnScreen);
		// Same check for longshot, read through the numShotsOnScreen counter instead of a
		// projectile count.
		samus.longshot.GetComponent<Projectile>().MaxTimedLife = 1;
		Scenes.Hold(1, KeyCode.UpArrow);
		Scenes.Hold(1, KeyCode.UpArrow, KeyCode.S);
		Assert.Equal(1, samus.numShotsOnScreen);
		Scenes.Frames(70);
		Assert.Equal(0, samus.numShotsOnScreen);
	}

	[Fact]
	public void SpazerFiresThreeAtMostEverySixTenths() {
		Samus samus = Play.Room();
		samus.getSpazer();
		// After 10 idle steps, each press should give three projectiles. There is no new volley 30
		// steps into the hold, but there is one by 40.
		Scenes.Frames(10);
		Scenes.Hold(1, KeyCode.S);
		Assert.Equal(3, Shots());
		Scenes.Frames(30, KeyCode.S);
		Assert.Equal(3, Shots());
		Scenes.Frames(10, KeyCode.S);
		Assert.Equal(6, Shots());
	}

	[Fact]
	public void MissilesSwitchCountDownAndFallBack() {
		Samus samus = Play.Room();
		Scenes.Hold(1, KeyCode.RightShift);
		samus.getMissile();
		Scenes.Hold(1, KeyCode.RightShift);
		Assert.Equal(Samus.CurrentWeapon.missile, samus.currentWeapon);
		Scenes.Hold(1, KeyCode.RightShift);
		Assert.Equal(Samus.CurrentWeapon.basic, samus.currentWeapon);
		// This switches back to missile. The first shot leaves 4 missiles, shown by the sprend1
		// and sprend100 HUD sprites.
		Scenes.Hold(1, KeyCode.RightShift);
		Scenes.Frames(30);
		Scenes.Hold(1, KeyCode.S);
		Assert.Equal(4, samus.currentMissiles);
		Assert.Equal("four", samus.missileHUD.sprend1.sprite.name);
		Assert.Equal("zero", samus.missileHUD.sprend100.sprite.name);
		Assert.Equal("Missile(Clone)", Object.FindObjectOfType<Projectile>().name);
		// Holding S for 150 steps must spend every missile. After that, currentWeapon falls back
		// to basic and RightShift no longer selects missile.
		Scenes.Hold(150, KeyCode.S);
		Assert.Equal(0, samus.currentMissiles);
		Assert.Equal(Samus.CurrentWeapon.basic, samus.currentWeapon);
		Scenes.Hold(1, KeyCode.RightShift);
		Assert.Equal(Samus.CurrentWeapon.basic, samus.currentWeapon);
	}
}
