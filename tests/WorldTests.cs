/*
 * Exercises camera following, doors, destructible blocks, lava, scripted triggers and map export
 * by adding test objects to a Play.Room scene and stepping input through the Scenes helpers.
 * Camera and AddDoor are shared setup. Camera finds the CameraFollow in the scene. AddDoor builds
 * a door box with an AudioSource and three tiles stacked in its column. Assertions fall between
 * input steps, so the length of each Hold or Frames call sets which state is checked.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class WorldTests {
	static CameraFollow Camera() {
		return Object.FindObjectOfType<CameraFollow>();
	}

	/// <summary>
	/// Wires t1 to t3 to tiles at heights 1 to 3 at the door's x. The door tests read t1's y to see
	/// whether the tiles were moved away (y of -99) or restored (y of 1).
	/// </summary>
	static Door AddDoor(float x, bool missileDoor) {
		GameObject doorObject = Scenes.Box("Door", "Door", x, 2, 3, 3, true);
		doorObject.AddComponent<AudioSource>();
		Door door = Scenes.Add<Door>(doorObject);
		door.isMissileDoor = missileDoor;
		door.t1 = Scenes.Tile(x, 1);
		door.t2 = Scenes.Tile(x, 2);
		door.t3 = Scenes.Tile(x, 3);
		return door;
	}

	[Fact]
	public void CameraFollowsYWithLockXAndXWithout() {
		Samus samus = Play.Room();
		CameraFollow camera = Camera();
		// With lockX on, the camera x is expected to stay at 10 while its y tracks Samus's y plus
		// 0.5, compared to 3 decimals.
		Scenes.Hold(20, KeyCode.A);
		Assert.Equal(10, camera.transform.position.x);
		Assert.Equal(samus.transform.position.y + .5f, camera.transform.position.y, 3);
		// Turning lockX off and setting yLockPosition swaps the axes, so x now follows Samus and y
		// stays at 3.
		camera.lockX = false;
		camera.yLockPosition = 3;
		Scenes.Hold(20, KeyCode.RightArrow);
		Assert.Equal(samus.transform.position.x, camera.transform.position.x, 3);
		Assert.Equal(3, camera.transform.position.y);
		// With isTesting set, the camera is expected to sit exactly at Samus's x and y, with z of
		// -10.
		camera.isTesting = true;
		Scenes.Hold(1);
		Assert.Equal(new Vector3(samus.transform.position.x, samus.transform.position.y, -10), camera.transform.position);
	}

	[Fact]
	public void CameraFloorHoldsAboveMinY() {
		Play.Room();
		// A minY of 5 is expected to hold the camera's y at 5 after one step.
		Camera().minY = 5;
		Scenes.Hold(1);
		Assert.Equal(5, Camera().transform.position.y);
	}

	[Fact]
	public void BoxStopHoldsCameraUntilSamusLeaves() {
		Samus samus = Play.Room();
		GameObject box = Scenes.Box("BoxStop", "BoxStop", 7, 2, 2, 3, true);
		box.AddComponent<CameraNoMove>();
		// Walking 25 steps into the BoxStop box should clear isCameraMovable and lockX and freeze
		// camera x for the next 10 steps. Thirty more steps carry Samus out, and the camera
		// follows again.
		Scenes.Hold(25, KeyCode.RightArrow);
		Assert.False(Camera().isCameraMovable);
		Assert.False(Camera().lockX);
		float x = Camera().transform.position.x;
		Scenes.Hold(10, KeyCode.RightArrow);
		Assert.Equal(x, Camera().transform.position.x);
		Scenes.Hold(30, KeyCode.RightArrow);
		Assert.True(Camera().isCameraMovable);
		Assert.Equal(samus.transform.position.x, Camera().transform.position.x, 3);
	}

	[Fact]
	public void ShotDoorLetsSamusWalkThroughAndClosesBehind() {
		Samus samus = Play.Room();
		Door door = AddDoor(8, false);
		// Sixty steps right leave Samus stopped near 7.1, against the closed door at x 8.
		Scenes.Hold(60, KeyCode.RightArrow);
		Assert.Equal(7.1f, samus.transform.position.x, 2);
		Scenes.Hold(1, KeyCode.S);
		Scenes.Hold(10);
		Assert.True(door.isDoorOpen);
		// One step into the open door starts the walk-through, which freezes Samus. After 200 more
		// steps Samus stands near 11.6, the camera is near 26.5, and the door has closed with t1
		// back at y 1.
		Scenes.Hold(1, KeyCode.RightArrow);
		Assert.True(samus.walkingThroughDoors && samus.characterFrozen);
		Scenes.Hold(40);
		Assert.InRange(samus.transform.position.x, 9.5f, 9.8f);
		Scenes.Hold(200);
		Assert.False(samus.characterFrozen);
		Assert.InRange(samus.transform.position.x, 11.5f, 11.8f);
		Assert.InRange(Camera().transform.position.x, 26.4f, 26.7f);
		Assert.False(door.isDoorOpen);
		Assert.Equal(1, door.t1.transform.position.y);
	}

	[Fact]
	public void DoorClosesOnlyBehindADoorWalk() {
		Samus samus = Play.Room();
		Door door = AddDoor(8, false);
		Scenes.Hold(60, KeyCode.RightArrow);
		Scenes.Hold(1, KeyCode.S);
		// Walking away instead of through leaves the door open with its tiles still at -99, so
		// closing depends on the door walk.
		Scenes.Hold(60, KeyCode.LeftArrow);
		Assert.True(door.isDoorOpen);
		Assert.Equal(-99, door.t1.transform.position.y);
	}

	[Fact]
	public void MissileDoorOpensOnFiveMissilesOnlyAndStaysOpen() {
		Samus samus = Play.Room();
		Door door = AddDoor(8, true);
		// Three basic shots must not open a missile door.
		for (int i = 0; i < 3; i++) {
			Scenes.Hold(40, KeyCode.S);
		}
		Assert.False(door.isDoorOpen);
		samus.getMissile();
		Scenes.Hold(1, KeyCode.RightShift);
		// The door is checked before each missile fires, so it must stay closed through four
		// missiles and open only after the fifth. It then stays open through 300 more steps.
		for (int i = 0; i < 5; i++) {
			Assert.False(door.isDoorOpen);
			Scenes.Hold(1, KeyCode.S);
			Scenes.Hold(40);
		}
		Assert.True(door.isDoorOpen);
		Scenes.Frames(300);
		Assert.True(door.isDoorOpen);
		Assert.Equal(-99, door.t1.transform.position.y);
	}

	[Fact]
	public void DestructibleBlockGoesOutComesBackAndHurts() {
		Samus samus = Play.Room();
		// The tile shares the block's position, so its z shows the block state: -11 after one shot
		// and back to 0 after 240 steps. Walking into the restored block then leaves Samus at 22
		// health.
		GameObject tile = Scenes.Tile(8, 2);
		GameObject block = Scenes.Box("Block", "Untagged", 8, 2, 1.2f, 1.2f, true);
		Destructible destructible = block.AddComponent<Destructible>();
		destructible.cameraFollow = Camera();
		Scenes.Hold(1, KeyCode.S);
		Scenes.Hold(30);
		Assert.Equal(-11, tile.transform.position.z);
		Scenes.Hold(240);
		Assert.Equal(0, tile.transform.position.z);
		Scenes.Hold(60, KeyCode.RightArrow);
		Assert.Equal(22, samus.health);
	}

	[Fact]
	public void BlockShotTwiceLetsSamusThroughUnhurt() {
		Samus samus = Play.Room();
		Scenes.Tile(8, 2);
		GameObject block = Scenes.Box("Block", "Untagged", 8, 2, 1.2f, 1.2f, true);
		block.AddComponent<Destructible>().cameraFollow = Camera();
		// Two shots ten steps apart should drive the block's health to -1, after which Samus
		// passes x 8 with health still 30.
		Scenes.Hold(1, KeyCode.S);
		Scenes.Hold(10);
		Scenes.Hold(1, KeyCode.S);
		Scenes.Hold(30);
		Assert.Equal(-1, block.GetComponent<Destructible>().health);
		Scenes.Hold(60, KeyCode.RightArrow);
		Assert.True(samus.transform.position.x > 8);
		Assert.Equal(30, samus.health);
	}

	[Fact]
	public void LavaBurnsEveryFifthOfASecondUntilSamusLeaves() {
		Samus samus = Play.Room();
		GameObject lava = Scenes.Box("Lava", "Untagged", 6, 1, 2, 2, true);
		AudioSource sound = lava.AddComponent<AudioSource>();
		sound.clip = new AudioClip("lava", 1);
		lava.AddComponent<Lava>();
		// Samus walks onto the lava and stands for 60 steps, ending with health between 24 and 26
		// and the clip playing. Once Samus walks off, health holds and the sound stops.
		Scenes.Hold(20, KeyCode.RightArrow);
		Scenes.Hold(60);
		Assert.InRange(samus.health, 24, 26);
		Assert.True(sound.isPlaying);
		Scenes.Hold(30, KeyCode.RightArrow);
		int health = samus.health;
		Scenes.Hold(60);
		Assert.Equal(health, samus.health);
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void ScriptedTriggersMoveBlockSamusAndCamera() {
		Samus samus = Play.Room();
		GameObject go = Scenes.Tile(20, 20);
		// Crossing the BlockSamus box is expected to move its go object to (145, 27, 0).
		Scenes.Box("BlockSamus", "Untagged", 6, 1, 1, 2, true).AddComponent<BlockSamus>().go = go;
		Scenes.Hold(30, KeyCode.RightArrow);
		Assert.Equal(new Vector3(145, 27, 0), go.transform.position);
		samus.freezeCharacter();
		// The box is placed at Samus's x, so Samus starts inside it. It should unfreeze Samus,
		// carry Samus to about 145 within 1400 steps, and then no longer exist.
		Scenes.Box("MoveSamusSomePixels", "Untagged", samus.transform.position.x, 1, 1, 2, true).AddComponent<MoveSamusSomePixels>();
		Scenes.Hold(2);
		Assert.False(samus.characterFrozen);
		Scenes.Frames(1400);
		Assert.InRange(samus.transform.position.x, 145, 145.2f);
		Assert.Null(Object.FindObjectOfType<MoveSamusSomePixels>());
		// Within two steps this tagged box is expected to set xLockPosition to 151 and minY to 20
		// and move Samus past 145.2.
		Scenes.Box("MoveBitch", "MoveBitch", 145, samus.transform.position.y, 2, 20, true);
		Scenes.Frames(2);
		Assert.Equal(151, Camera().xLockPosition);
		Assert.Equal(20, Camera().minY);
		Assert.True(samus.transform.position.x > 145.2f);
	}

	[Fact]
	public void CreateMapAppendsTileLines() {
		// Runs inside a new temp folder and restores the working directory in finally, so the
		// written file is the only file there and GetFiles(folder)[0] finds it.
		string folder = Directory.CreateTempSubdirectory().FullName;
		string home = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(folder);
		try {
			Engine.Clear();
			Scenes.Tile(3, 4);
			Scenes.Tile(5, 6).name = "Corner";
			new GameObject("Map").AddComponent<CreateMap>();
			// Each A press is expected to append one line per tile, giving name, x and y, which
			// makes the four lines checked below.
			Scenes.Hold(1, KeyCode.A);
			Scenes.Hold(1, KeyCode.A);
			string[] lines = File.ReadAllLines(Directory.GetFiles(folder)[0]);
			Assert.Equal(new[] { "Tile 3 4", "Corner 5 6", "Tile 3 4", "Corner 5 6" }, lines);
		} finally {
			Directory.SetCurrentDirectory(home);
		}
	}
}
