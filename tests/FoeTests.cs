/*
 * Checks the Reo, Ripper, Skree and Zeb enemies placed by hand in the first level. Reo climbs to a
 * perch under a tile row, waits, then dives, and it also turns away from a wall. Ripper patrols
 * between two tiles and takes no damage from shots. Skree dives at Samus, bursts into projectiles
 * and resets to hanging when she is far away. Zeb comes from a spawner, charges, and is replaced
 * once gone.
 */
using UnityEngine;
using Xunit;

public class FoeTests {
	[Fact]
	public void ReoClimbsPerchesThenDivesAtSamus() {
		Samus samus = Play.Room();
		for (int x = 1; x < 20; x++) {
			Scenes.Tile(x, 9);
		}
		// Only the Reo near Samus moves. The one at x 13 stays at its spawn point throughout.
		Reo reo = Scenes.Enemy<Reo>("Reo", 8, 1);
		Reo idle = Scenes.Enemy<Reo>("Reo", 13, 1);
		Scenes.Frames(60);
		// After 60 frames Reo is above y 7.5 and left of x 7. It holds that height for 40 frames,
		// then dives more than 4 below it.
		float perch = reo.transform.position.y;
		Assert.True(perch > 7.5f);
		Assert.True(reo.transform.position.x < 7);
		Scenes.Frames(40);
		Assert.Equal(perch, reo.transform.position.y);
		Scenes.Frames(40);
		Assert.True(reo.transform.position.y < perch - 4);
		Assert.Equal(new Vector3(13, 1, 0), idle.transform.position);
	}

	[Fact]
	public void ReoTurnsAwayFromAWall() {
		Play.Room();
		// With a column of tiles at x 7, just left of Reo, Reo ends right of x 8.5 after 40
		// frames.
		for (int y = 1; y < 9; y++) {
			Scenes.Tile(7, y);
		}
		Reo reo = Scenes.Enemy<Reo>("Reo", 8, 1);
		Scenes.Frames(40);
		Assert.True(reo.transform.position.x > 8.5f);
	}

	/// <summary>
	/// Sets the tag, audio source, home position and iFrameCounter by hand on the placed Ripper.
	/// The tag chooses between a plain Ripper and a RedRipper.
	/// </summary>
	static Rippers Ripper(float x, float y, string tag) {
		Rippers ripper = Scenes.Enemy<Rippers>("Ripper", x, y);
		ripper.tag = tag;
		ripper.audioSource = ripper.GetComponent<AudioSource>();
		ripper.defaultPosition = ripper.transform.position;
		ripper.iFrameCounter = ripper.maxIFrames;
		return ripper;
	}

	[Fact]
	public void RipperPatrolsBetweenTiles() {
		Play.Room();
		Scenes.Tile(6, 5);
		Scenes.Tile(10, 5);
		Rippers ripper = Ripper(8, 5, "Untagged");
		Scenes.Frames(60);
		Assert.True(ripper.isFacingRight);
		Scenes.Frames(110);
		Assert.False(ripper.isFacingRight);
		Assert.InRange(ripper.transform.position.x, 7, 9);
	}

	[Fact]
	public void ShotsBreakOnRippersWithoutHarmAndRedOnesShowIt() {
		Samus samus = Play.Room();
		Rippers ripper = Ripper(8, 1.7f, "Untagged");
		// On a plain Ripper the shot is removed and hp stays 2. On a RedRipper hp also stays 2,
		// but iFrameCounter drops to 0 and Samus hears TakeHit.
		Scenes.Hold(1, KeyCode.S);
		Scenes.Frames(40);
		Assert.Equal(2, ripper.currentHP);
		Assert.Null(Object.FindObjectOfType<Projectile>());
		Object.Destroy(ripper.gameObject);
		Rippers red = Ripper(8, 1.7f, "RedRipper");
		Scenes.Hold(1, KeyCode.S);
		Scenes.Frames(40);
		Assert.Equal(2, red.currentHP);
		Assert.Equal(0, red.iFrameCounter);
		Assert.Equal("TakeHit", samus.audioSourceHit.lastPlayed.name);
	}

	[Fact]
	public void LongShotsEndingOnAPlainRipperLeaveRoomForMore() {
		Samus samus = Play.Room();
		samus.getLongShot();
		Ripper(8, 1.7f, "Untagged");
		// Three long shots, thirty frames apart, each end on the Ripper. numShotsOnScreen is then
		// back to 0, so a fourth shot can still be fired.
		for (int i = 0; i < 3; i++) {
			Scenes.Hold(1, KeyCode.S);
			Scenes.Hold(30);
		}
		Assert.Equal(0, samus.numShotsOnScreen);
		Scenes.Hold(1, KeyCode.S);
		Assert.NotNull(Object.FindObjectOfType<Projectile>());
	}

	[Fact]
	public void SkreeDivesBurstsHurtsAndComesBackHanging() {
		Samus samus = Play.Room();
		Object.Destroy(Object.FindObjectOfType<PowerUp>().gameObject);
		Skree skree = Scenes.Enemy<Skree>("Skree", 7.5f, 6);
		// Wires Skree's burst as a half-unit trigger child below it, and its projectile as a small
		// box prefab.
		GameObject burst = Scenes.Child("Explode", skree.gameObject, 0, -.25f);
		BoxCollider box = burst.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(.5f, .5f, .5f);
		burst.AddComponent<SkreeExplode>();
		skree.skreeprojectile = Scenes.Prefab(Scenes.Box("SkreeProjectile", "Untagged", 0, 0, .3f, .3f, true));
		skree.skreeprojectile.AddComponent<SkreeProjectile>();
		Scenes.Frames(30);
		Assert.Equal(6, skree.transform.position.y);
		// After 8 frames of walking right, Skree starts its attack and ends below y 2, left of x
		// 7. The burst then leaves four projectiles, and Samus ends at 25 health.
		Scenes.Hold(8, KeyCode.RightArrow);
		Scenes.Hold(30);
		Assert.True(skree.attack);
		Assert.True(skree.transform.position.y < 2 && skree.transform.position.x < 7);
		Scenes.Frames(60);
		Assert.True(skree.isDead);
		Assert.Equal(-10, skree.transform.position.z);
		Assert.Equal(4, Object.FindObjectsOfType<SkreeProjectile>().Length);
		Scenes.Frames(10);
		Assert.Equal(25, samus.health);
		// Moving Samus to x 17.5 resets Skree to hanging at (7.5, 6) with attack cleared. Back at
		// x 6, it dives again.
		samus.transform.position = new Vector3(17.5f, 1.4f, 0);
		Scenes.Frames(10);
		Assert.False(skree.isDead);
		Assert.False(skree.attack);
		Assert.Equal(new Vector3(7.5f, 6, 0), skree.transform.position);
		samus.transform.position = new Vector3(6, 1.4f, 0);
		Scenes.Frames(30);
		Assert.True(skree.transform.position.y < 5);
	}

	/// <summary>
	/// The spawner sits at (8, -3), and a Zeb made into a prefab is what it spawns.
	/// </summary>
	static ZebSpawner Spawner() {
		GameObject spawner = new GameObject("ZebSpawner");
		spawner.transform.position = new Vector3(8, -3, 0);
		ZebSpawner zebSpawner = spawner.AddComponent<ZebSpawner>();
		zebSpawner.zebPrefab = Scenes.Prefab(Scenes.Enemy<Zeb>("Zeb", 0, 0).gameObject);
		return zebSpawner;
	}

	[Fact]
	public void ZebRisesAboveSamusChargesAndIsReplacedOffScreen() {
		Play.Room();
		Spawner();
		// After 70 frames exactly one Zeb exists, attacking at y 2.9 or higher and left of x 8.
		// Eighty frames later it is destroyed, and its replacement is below y 0.
		Scenes.Frames(70);
		Zeb zeb = Object.FindObjectOfType<Zeb>();
		Assert.True(zeb.attack);
		Assert.True(zeb.transform.position.y >= 2.9f && zeb.transform.position.x < 8);
		Assert.Single(Object.FindObjectsOfType<Zeb>());
		Scenes.Frames(80);
		Assert.True(zeb == null);
		Assert.True(Object.FindObjectOfType<Zeb>().transform.position.y < 0);
	}

	[Fact]
	public void KilledZebHandsItsDropToTheSpawnerWhichWaits() {
		Play.Room();
		ZebSpawner spawner = Spawner();
		// With the prefab's hp at 1, one shot kills the Zeb. The seed fixes the drop roll, so a
		// drop is made and stored in spawner.zebdrop. After 500 frames the drop is gone and a new
		// Zeb exists.
		spawner.zebPrefab.GetComponent<Zeb>().currentHP = 1;
		Random.InitState(2);
		Scenes.Frames(27);
		Scenes.Hold(60, KeyCode.S);
		Assert.Null(Object.FindObjectOfType<Zeb>());
		Assert.NotNull(spawner.zebdrop);
		Scenes.Frames(500);
		Assert.True(spawner.zebdrop == null);
		Assert.NotNull(Object.FindObjectOfType<Zeb>());
	}
}
