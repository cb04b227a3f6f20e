/*
 * Checks the power-up items and the health and missile drops in the first level. Collect walks
 * Samus right until the pickup freezes her. It then checks the jingle, the time she stays frozen,
 * the item's removal and the room music that follows. Each item test then checks the ability it
 * grants.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ItemTests {
	static void Collect(Samus samus, GameObject item, string music) {
		AudioSource room = Object.FindObjectOfType<CameraFollow>().audioSource;
		// Walks right for at most 300 frames, stopping as soon as the pickup freezes her.
		for (int i = 0; i < 300 && !samus.characterFrozen; i++) {
			Scenes.Frame(KeyCode.RightArrow);
		}
		Scenes.Hold(1);
		Assert.True(samus.characterFrozen);
		Assert.False(room.isPlaying);
		Assert.True(item.GetComponent<AudioSource>().isPlaying);
		// Room music stays stopped for the jingle and restarts with the given clip once she is
		// free.
		Scenes.Frames(270, KeyCode.RightArrow);
		Assert.True(samus.characterFrozen);
		Scenes.Frames(20);
		Assert.False(samus.characterFrozen);
		Assert.True(item == null);
		Assert.Equal(music, room.lastPlayed.name);
	}

	[Fact]
	public void MorphBallItemCyclesThenGrantsAfterJingle() {
		Samus samus = Play.Room();
		PowerUp item = Object.FindObjectOfType<PowerUp>();
		HashSet<string> shown = new HashSet<string>();
		// Twenty frames are enough for the sprite to cycle through all of f1 to f4.
		for (int i = 0; i < 20; i++) {
			Scenes.Frame();
			shown.Add(item.sprend.sprite.name);
		}
		Assert.Equal(new HashSet<string> { "f1", "f2", "f3", "f4" }, shown);
		Collect(samus, item.gameObject, "normalRoom");
		Assert.True(samus.morphBallAvailable);
	}

	[Fact]
	public void MissileItemAddsFiveOnceAndShowsThem() {
		Samus samus = Play.Room();
		GameObject go = Scenes.Item("Missiles", 6, 1.5f);
		Scenes.Add<PowerUp1>(go);
		// Moving Samus to x 3 for two frames during the jingle and back again still adds only five
		// missiles.
		Scenes.Hold(15, KeyCode.RightArrow);
		Assert.True(samus.characterFrozen);
		Vector3 inside = samus.transform.position;
		samus.transform.position = new Vector3(3, 1.4f, 0);
		Scenes.Frames(2);
		samus.transform.position = inside;
		Scenes.Frames(300);
		Assert.True(go == null);
		Assert.Equal(5, samus.currentMissiles);
		Assert.Equal("five", samus.missileHUD.sprend1.sprite.name);
	}

	[Fact]
	public void LongShotItemNeedsAShotFirstAndPlaysItemRoom() {
		Samus samus = Play.Room();
		GameObject go = Scenes.Item("LongShot", 6, 1.5f);
		PowerUp2 item = Scenes.Add<PowerUp2>(go);
		// Walking into the long-shot item before firing does not collect it, and it shows f5.
		// After one shot its sprite changes, and it can then be collected.
		Scenes.Hold(20, KeyCode.RightArrow);
		Assert.False(samus.characterFrozen);
		Assert.Equal("f5", item.sprend.sprite.name);
		Scenes.Hold(20, KeyCode.LeftArrow);
		Scenes.Hold(1, KeyCode.RightArrow);
		Scenes.Hold(1, KeyCode.S);
		Scenes.Hold(10);
		Assert.NotEqual("f5", item.sprend.sprite.name);
		Collect(samus, go, "chozoRoom");
		Assert.True(samus.longShotAvailable);
	}

	[Fact]
	public void SpazerItemTakesItsPoopAlong() {
		Samus samus = Play.Room();
		GameObject go = Scenes.Item("Spazer", 6, 1.5f);
		PowerUp3 item = Scenes.Add<PowerUp3>(go);
		item.poop = Scenes.Picture("poop", 6, 3);
		Collect(samus, go, "normalRoom");
		Assert.True(samus.spazerAvailable);
		Assert.True(item.poop == null);
	}

	[Fact]
	public void WallJumpItemGrantsWallJump() {
		Samus samus = Play.Room();
		GameObject go = Scenes.Item("WallJump", 6, 1.5f);
		Scenes.Add<PowerUp4>(go);
		Collect(samus, go, "normalRoom");
		Assert.True(samus.WallJumpAvailable);
	}

	static Drop PlaceDrop(bool isHealth, int health) {
		Drop drop = Object.Instantiate(Scenes.DropPrefab("Drop")).GetComponent<Drop>();
		drop.transform.position = new Vector3(6, 1, 0);
		drop.isHealth = isHealth;
		drop.health = health;
		return drop;
	}

	[Fact]
	public void HealthDropHealsToCapAndIsGone() {
		Samus samus = Play.Room();
		// From 92, a 10-health drop heals only to 99, shown with units digit nine.
		samus.health = 92;
		Drop drop = PlaceDrop(true, 10);
		Scenes.Hold(20, KeyCode.RightArrow);
		Assert.Equal(99, samus.health);
		Assert.Equal("nine", samus.healthHUD.sprend1.sprite.name);
		Assert.Equal("hPick", Object.FindObjectOfType<CameraFollow>().audioSource.lastPlayed.name);
		Assert.True(drop == null);
	}

	[Fact]
	public void MissileDropAddsTwoUpToMaxAndIsTakenWhenFull() {
		Samus samus = Play.Room();
		samus.getMissile();
		// From 2 a missile drop adds two, reaching 4. At 5 it adds nothing, but the drop is still
		// taken.
		samus.currentMissiles = 2;
		Drop drop = PlaceDrop(false, 0);
		Scenes.Hold(20, KeyCode.RightArrow);
		Assert.Equal(4, samus.currentMissiles);
		Assert.True(drop == null);
		samus.currentMissiles = 5;
		drop = PlaceDrop(false, 0);
		Scenes.Hold(2);
		Assert.Equal(5, samus.currentMissiles);
		Assert.True(drop == null);
	}

	[Fact]
	public void DropLeftAloneIsGoneAfterEightSeconds() {
		Play.Room();
		Drop drop = PlaceDrop(true, 5);
		// A drop left alone still exists at 470 frames and is gone by 485.
		Scenes.Frames(470);
		Assert.False(drop == null);
		Scenes.Frames(15);
		Assert.True(drop == null);
	}
}
