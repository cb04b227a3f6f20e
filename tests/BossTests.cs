/*
 * Builds a Kraid arena by hand inside the first level and checks the boss fight: the trigger that
 * starts it, the walk and bob, the spit volleys, the slam, the spit projectile, the head hits and
 * the death sequence. Arena lays a floor, places Samus and wires up Kraid with his head trigger
 * and a spit prefab. Fight then sets samusishere and seeds Random so the actions Kraid picks
 * repeat on every run. Every Arena call fills the static samus field, so it refers to the room of
 * the test that is running.
 */
using UnityEngine;
using Xunit;

public class BossTests {
	static Samus samus;

	/// <summary>
	/// Floor tiles run from x 140 to 199 at y 16, and Samus stands on them at x 148. Kraid's 3 by 5
	/// box goes at the given x and y 19. The two closing frames let the new components run their
	/// setup before the test acts.
	/// </summary>
	static Kraid Arena(float x) {
		samus = Play.Room();
		for (int i = 140; i < 200; i++) {
			Scenes.Tile(i, 16);
		}
		samus.transform.position = new Vector3(148, 17.4f, 0);
		GameObject go = Scenes.Box("Kraid", "Untagged", x, 19, 3, 5, true);
		go.AddComponent<AudioSource>();
		go.AddComponent<SpriteRenderer>();
		Kraid kraid = Scenes.Add<Kraid>(go);
		// The head box is a trigger child offset to Kraid's left, the side where Samus stands.
		kraid.headBox = Scenes.Child("HeadBox", go, -1.5f, -1.3f);
		BoxCollider head = kraid.headBox.AddComponent<BoxCollider>();
		head.isTrigger = true;
		kraid.headBox.AddComponent<AudioSource>();
		Scenes.Add<KraidHeadBox>(kraid.headBox);
		kraid.spit = Scenes.Prefab(Scenes.Box("KraidSpit", "Untagged", 0, 0, .5f, .5f, true));
		kraid.spit.AddComponent<SpriteRenderer>();
		kraid.spit.AddComponent<Rigidbody>();
		Scenes.Add<KraidSpit>(kraid.spit).drop = Scenes.DropPrefab("Drop");
		Scenes.Frames(2);
		return kraid;
	}

	static Kraid Fight(int seed) {
		Kraid kraid = Arena(154);
		kraid.samusishere = true;
		Scenes.Frames(12);
		// The seed is set after the twelve frames of settling, so each seed gives the same action
		// choices every time.
		Random.InitState(seed);
		return kraid;
	}

	static GameObject Spit(Kraid kraid, float x, float y) {
		GameObject spit = Object.Instantiate(kraid.spit);
		spit.transform.position = new Vector3(x, y, 0);
		return spit;
	}

	/// <summary>
	/// One frame passes before the spit is stopped, so its own setup runs first. Gravity and
	/// velocity are then cleared so it hangs where it was put.
	/// </summary>
	static GameObject StillSpit(Kraid kraid, float x, float y) {
		GameObject spit = Spit(kraid, x, y);
		Scenes.Frames(1);
		spit.GetComponent<Rigidbody>().useGravity = false;
		spit.GetComponent<Rigidbody>().velocity = Vector3.zero;
		return spit;
	}

	static int Spits() {
		return Object.FindObjectsOfType<KraidSpit>().Length;
	}

	[Fact]
	public void TriggerStartsTheFight() {
		Kraid kraid = Arena(160);
		Scenes.Box("TriggerBossFight", "Untagged", 150, 17.4f, 1, 2, true).AddComponent<TriggerBossFight>();
		Scenes.Hold(30, KeyCode.RightArrow);
		CameraFollow camera = Object.FindObjectOfType<CameraFollow>();
		Assert.True(kraid.samusishere);
		Assert.Equal(17.8f, camera.minY);
		Assert.Equal("bossRoom", camera.audioSource.lastPlayed.name);
		Assert.Null(Object.FindObjectOfType<TriggerBossFight>());
	}

	[Fact]
	public void KraidWalksLeftBobbingThenStamps() {
		Kraid kraid = Arena(157);
		kraid.samusishere = true;
		float x = kraid.transform.position.x;
		int steps = 0;
		bool bobbed = false;
		for (int i = 0; i < 60; i++) {
			Scenes.Frame();
			if (kraid.transform.position.x < x - .05f) {
				Assert.Equal(x - .1f, kraid.transform.position.x, 3);
				steps++;
			}
			bobbed |= kraid.transform.position.y > 20;
			x = kraid.transform.position.x;
		}
		Assert.True(bobbed);
		Assert.True(steps >= 30);
		Assert.True(kraid.actionCounter > 0);
		Assert.True(kraid.transform.position.x <= 154);
	}

	[Fact]
	public void SpitActionShakesThenSendsThirteenVolleys() {
		Kraid kraid = Fight(14);
		Vector3 rest = kraid.transform.position;
		Scenes.Frames(60);
		Assert.False(kraid.transform.position.Equals(rest));
		Assert.InRange(kraid.transform.position.x, rest.x - .2f, rest.x + .2f);
		Scenes.Frames(85);
		Assert.Equal(kraidanimation.SPITTING, kraid.currentAnimation);
		Assert.Equal(0, Spits());
		Scenes.Frames(10);
		Assert.Equal(1, kraid.spitCounter);
		Assert.InRange(Spits(), 1, 3);
		int volleys = 1;
		// Each change of spitCounter counts as one volley. The loop ends when the counter is back
		// at zero or after 400 frames. The first volley was already counted above.
		for (int i = 0; i < 400 && kraid.spitCounter != 0; i++) {
			int before = kraid.spitCounter;
			Scenes.Frame();
			if (kraid.spitCounter != before) {
				volleys++;
			}
		}
		Assert.Equal(13, volleys);
	}

	[Fact]
	public void SlamSinksThrowsKraidAcrossAndStandsHimBack() {
		Kraid kraid = Fight(0);
		Vector3 start = kraid.transform.position;
		bool sank = false, sideways = false, thrown = false, across = false;
		// The loop ends once Kraid has been at x 100 or less and is back at his start, or after
		// 200 frames. The thrown flag needs x 189 at Samus's height.
		for (int i = 0; i < 200 && !(across && kraid.transform.position.Equals(start)); i++) {
			Scenes.Frame();
			Vector3 p = kraid.transform.position;
			sank |= p.y <= 0;
			sideways |= kraid.transform.rotation.z > .7f;
			thrown |= p.x == 189 && p.y == samus.transform.position.y;
			across |= p.x <= 100;
		}
		Assert.True(sank && sideways && thrown && across);
		Assert.Equal(start, kraid.transform.position);
		Assert.Equal(0, kraid.transform.rotation.z);
		Assert.Equal(15, samus.health);
	}

	[Fact]
	public void SpitArcsHurtsDiesOnTilesAndDropsWhenShot() {
		Kraid kraid = Arena(170);
		GameObject spit = Spit(kraid, 148.5f, 18);
		Scenes.Frames(2);
		// A spit placed on Samus at x 148.5 is gone two frames later, leaving her at 22 health. A
		// second spit at the same spot is still alive after the same two frames.
		Assert.True(spit == null);
		Assert.Equal(22, samus.health);
		GameObject other = Spit(kraid, 148.5f, 18);
		Scenes.Frames(2);
		Assert.False(other == null);
		Object.Destroy(other);
		GameObject arc = Spit(kraid, 160, 19);
		Scenes.Frames(2);
		Assert.True(arc.GetComponent<Rigidbody>().velocity.y > 0);
		Scenes.Frames(120);
		Assert.True(arc == null);
		// A still spit at Samus's height is shot with S. The seed makes its drop repeatable, and
		// the assert expects that drop to carry a health value of 20.
		GameObject target = StillSpit(kraid, 151, 17.7f);
		Random.InitState(3);
		Scenes.Frames(60);
		Scenes.Hold(1, KeyCode.S);
		Scenes.Frames(60);
		Assert.True(target == null);
		Assert.Equal(20, Object.FindObjectOfType<Drop>().health);
		// A spit held at y 30, clear of tiles and of Samus, outlives 590 frames and is gone within
		// 15 more.
		GameObject drifting = StillSpit(kraid, 150, 30);
		Scenes.Frames(590);
		Assert.False(drifting == null);
		Scenes.Frames(15);
		Assert.True(drifting == null);
	}

	[Fact]
	public void HeadBoxTakesBeamsAndMissilesOnlyWhenOpen() {
		Kraid kraid = Arena(156);
		samus.getMissile();
		Scenes.Hold(1, KeyCode.S);
		Scenes.Frames(60);
		// The green channel follows hp over 400, so 249 gives 0.6225.
		Assert.Equal(249, kraid.hp);
		Assert.Equal(249 / 400f, kraid.sprend.color.g, 3);
		Scenes.Hold(1, KeyCode.RightShift);
		Scenes.Hold(1, KeyCode.S);
		Scenes.Frames(60);
		Assert.Equal(249, kraid.hp);
		Assert.Null(Object.FindObjectOfType<Projectile>());
		// After headHP is set to -1, the next shot takes hp from 249 to 239.
		kraid.headHP = -1;
		Scenes.Hold(1, KeyCode.S);
		Scenes.Frames(60);
		Assert.Equal(239, kraid.hp);
	}

	[Fact]
	public void DeathSinksKraidPlaysWinOnceAndLoadsWinScreen() {
		Kraid kraid = Arena(154);
		// With hp at 0, Kraid still stands at y 19 after ten frames. The death sequence starts
		// only once hp is below zero.
		kraid.hp = 0;
		Scenes.Frames(10);
		Assert.Equal(19, kraid.transform.position.y);
		kraid.hp = -1;
		Scenes.Frames(200);
		Assert.True(samus.characterFrozen);
		Assert.True(kraid.transform.position.y < 0.5f);
		Assert.Equal("win", kraid.audiosource.lastPlayed.name);
		Assert.False(Object.FindObjectOfType<CameraFollow>().audioSource.isPlaying);
		// The level is still loaded 330 frames later, and the win screen replaces it within the
		// next 15.
		Scenes.Frames(330);
		Assert.Equal("FINAL_LEVEL_1", Application.loadedLevelName);
		Scenes.Frames(15);
		Assert.Equal("WinScreen", Application.loadedLevelName);
	}
}
