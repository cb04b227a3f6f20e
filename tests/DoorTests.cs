/*
 * Builds a door from three tiles plus a wall tile and fires a basic shot at it. The door opens by
 * moving its middle tile to y -100 and later closes by putting it back at y 0.
 */
using UnityEngine;
using Xunit;

public class DoorTests {
	[Fact]
	public void ShotOpensBlueDoorThenItCloses() {
		Engine.Clear();
		GameObject doorObject = Scenes.Box("Door", "Door", 5, 0, 3, 3, true);
		doorObject.AddComponent<AudioSource>();
		Door door = doorObject.AddComponent<Door>();
		door.t1 = Scenes.Tile(5, -1);
		door.t2 = Scenes.Tile(5, 0);
		door.t3 = Scenes.Tile(5, 1);
		Scenes.Tile(10, 0);
		GameObject shot = Object.Instantiate(Scenes.Shot("BasicShot"));
		shot.GetComponent<Rigidbody>().velocity = new Vector3(8, 0, 0);
		Scenes.Frames(40);
		Assert.Equal(0, door.health);
		Assert.Equal(-100, door.t2.transform.position.y);
		Scenes.Frames(40);
		Assert.True(shot == null);
		Scenes.Frames(240);
		Assert.Equal(0, door.t2.transform.position.y);
		Assert.False(door.isDoorOpen);
	}
}
