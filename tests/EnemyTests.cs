/*
 * Checks Zoomer enemies in the first level: damage from beams and missiles, invulnerability
 * frames, death drops, contact damage, respawning, camera culling, view-box edges and crawling
 * round blocks. Target places an extra Zoomer with a chosen hp and sets its X.tagged flag. Crawl
 * steps frames and checks each direction change against a given turn order.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemyTests {
	static Zoomer Target(float x, int hp) {
		Zoomer zoomer = Scenes.Zoomer(x, 1.7f, false);
		zoomer.maxHP = hp;
		zoomer.currentHP = hp;
		zoomer.X.tagged = true;
		return zoomer;
	}

	[Fact]
	public void ShotsHurtOncePerIFramesAndDeadEnemyDropsAndParks() {
		Samus samus = Play.Room();
		Zoomer zoomer = Target(9, 10);
		zoomer.healthDrop = healthDropCategory.TEN;
		// Two shots in quick succession take only one hp, 10 to 9. The missile then takes 8 more,
		// leaving 1.
		Scenes.Hold(1, KeyCode.S);
		Scenes.Hold(1, KeyCode.S);
		Scenes.Frames(40);
		Assert.Equal(9, zoomer.currentHP);
		samus.getMissile();
		Scenes.Hold(1, KeyCode.RightShift);
		Scenes.Hold(1, KeyCode.S);
		Scenes.Frames(30);
		Assert.Equal(1, zoomer.currentHP);
		// The seed fixes the drop roll, so the dead Zoomer leaves a health drop worth 10 and is
		// moved to z -10.
		Random.InitState(2);
		Scenes.Hold(1, KeyCode.S);
		Scenes.Frames(30);
		Assert.True(zoomer.isDead);
		Assert.Equal(-10, zoomer.transform.position.z);
		Drop drop = zoomer.zebDrop.GetComponent<Drop>();
		Assert.True(drop.isHealth);
		Assert.Equal(10, drop.health);
	}

	[Fact]
	public void TouchHurtsSamusByBodyDamageOncePerIFrames() {
		Samus samus = Play.Room();
		Target(7, 2);
		// Left to crawl into Samus for 90 frames, the two-hp Zoomer leaves her at 22 health and
		// pushed left of x 4.
		Scenes.Frames(90);
		Assert.Equal(22, samus.health);
		Assert.True(samus.transform.position.x < 4);
	}

	[Fact]
	public void MissileDropOnlyWhenSamusHasMissiles() {
		Samus samus = Play.Room();
		Zoomer zoomer = Target(12, 1);
		// Both deaths use the same seed. The first, while Samus has no missiles, leaves no drop;
		// the second, after getMissile, leaves a missile drop.
		Scenes.Frames(1);
		Random.InitState(0);
		zoomer.Die();
		Assert.True(zoomer.zebDrop == null);
		samus.getMissile();
		Random.InitState(0);
		zoomer.Die();
		Assert.False(zoomer.zebDrop.GetComponent<Drop>().isHealth);
		Assert.Equal("MissileDrop(Clone)", zoomer.zebDrop.name);
	}

	[Fact]
	public void DeadEnemyRespawnsWhenSamusIsFarAndCullingFollowsTheCamera() {
		Samus samus = Play.Room();
		Zoomer zoomer = Object.FindObjectOfType<Zoomer>();
		CameraFollow camera = Object.FindObjectOfType<CameraFollow>();
		// With xLockPosition at 35 the Zoomer is deactivated, and back at 10 it is active again.
		camera.xLockPosition = 35;
		Scenes.Frames(2);
		Assert.False(zoomer.gameObject.activeSelf);
		camera.xLockPosition = 10;
		Scenes.Frames(2);
		Assert.True(zoomer.gameObject.activeSelf);
		// Killed while Samus is at x 15, it stays dead. Once she moves to x 4, it respawns at (14,
		// 6).
		samus.transform.position = new Vector3(15, 1.4f, 0);
		zoomer.Die();
		Scenes.Frames(2);
		Assert.True(zoomer.isDead);
		samus.transform.position = new Vector3(4, 1.4f, 0);
		Scenes.Frames(2);
		Assert.False(zoomer.isDead);
		Assert.Equal(new Vector3(14, 6, 0), zoomer.transform.position);
	}

	[Fact]
	public void ViewBoxEdgesCountAsInside() {
		Play.Room();
		Zoomer zoomer = Object.FindObjectOfType<Zoomer>();
		// At x 19.5 the camera check passes and at 19.6 it fails, so the edge counts as inside.
		zoomer.transform.position = new Vector3(19.5f, 8.9f, 0);
		Assert.True(zoomer.runCameraChecks());
		zoomer.transform.position = new Vector3(19.6f, 8.9f, 0);
		Assert.False(zoomer.runCameraChecks());
	}

	static int Crawl(Zoomer zoomer, int frames, initMoveDir[] order) {
		int turns = 0;
		for (int i = 0; i < frames; i++) {
			initMoveDir before = zoomer.moveDirection;
			Scenes.Frame();
			if (before != zoomer.moveDirection) {
				// The expected direction is the one after the old direction in the given order,
				// wrapping from the fourth back to the first.
				Assert.Equal(order[(System.Array.IndexOf(order, before) + 1) % 4], zoomer.moveDirection);
				turns++;
			}
		}
		return turns;
	}

	[Fact]
	public void ZoomerCrawlsRoundTheBlockAndUpWalls() {
		Play.Room();
		Zoomer zoomer = Object.FindObjectOfType<Zoomer>();
		initMoveDir[] clockwise = { initMoveDir.RIGHT, initMoveDir.DOWN, initMoveDir.LEFT, initMoveDir.UP };
		// In 280 frames the Zoomer makes four clockwise turns and ends facing DOWN at -90 degrees.
		// A Zoomer at (14, 6) turns the other way. One made with true at x 17 climbs the wall at x
		// 19 and ends facing UP at 90 degrees.
		Assert.Equal(4, Crawl(zoomer, 280, clockwise));
		Assert.Equal(initMoveDir.DOWN, zoomer.moveDirection);
		Assert.Equal(Quaternion.Euler(0, 0, -90).z, zoomer.transform.rotation.z, 3);
		Zoomer other = Scenes.Zoomer(14, 6, false);
		initMoveDir[] counter = { initMoveDir.LEFT, initMoveDir.DOWN, initMoveDir.RIGHT, initMoveDir.UP };
		Assert.True(Crawl(other, 250, counter) >= 3);
		Zoomer floor = Scenes.Zoomer(17, 1, true);
		Scenes.Frames(150);
		Assert.Equal(initMoveDir.UP, floor.moveDirection);
		Assert.Equal(19, floor.transform.position.x);
		Assert.Equal(Quaternion.Euler(0, 0, 90).z, floor.transform.rotation.z, 3);
	}
}
