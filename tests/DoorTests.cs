using UnityEngine;
using Xunit;

public class DoorTests {
	static GameObject Box(string name, string tag, float x, float y, bool trigger) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<BoxCollider>().isTrigger = trigger;
		return go;
	}

	[Fact]
	public void ShotOpensBlueDoorThenItCloses() {
		Engine.Clear();
		GameObject doorObject = Box("Door", "Door", 5, 0, true);
		doorObject.GetComponent<BoxCollider>().size = new Vector3(3, 3, 1);
		doorObject.AddComponent<AudioSource>();
		Door door = doorObject.AddComponent<Door>();
		door.t1 = Box("t1", "Tile", 5, -1, false);
		door.t2 = Box("t2", "Tile", 5, 0, false);
		door.t3 = Box("t3", "Tile", 5, 1, false);
		Box("Wall", "Tile", 10, 0, false);
		GameObject shot = Box("BasicShot", "SamusPewPew", 0, 0, false);
		shot.AddComponent<Projectile>();
		Rigidbody body = shot.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.velocity = new Vector3(8, 0, 0);
		for (int i = 0; i < 40; i++) {
			Engine.RunFrame(1 / 60f);
		}
		Assert.Equal(0, door.health);
		Assert.Equal(-100, door.t2.transform.position.y);
		for (int i = 0; i < 40 && shot != null; i++) {
			Engine.RunFrame(1 / 60f);
		}
		Assert.True(shot == null);
		for (int i = 0; i < 240; i++) {
			Engine.RunFrame(1 / 60f);
		}
		Assert.Equal(0, door.t2.transform.position.y);
		Assert.False(door.isDoorOpen);
	}
}
