/*
 * Checks Samus's controls in the first level: running and facing, jump height by hold time, no
 * double jump, spin-jump momentum, aiming up, morph ball, pause, god mode and wall jump. Peak
 * holds A for a given number of frames and records the highest y over the next 90.
 */
using UnityEngine;
using Xunit;

public class SamusMoveTests {
	[Fact]
	public void RunsBothWaysAndStopsAtWall() {
		Samus samus = Play.Room();
		// Thirty frames right reach x 6.9. Eighty frames left stop her at x 0.9, facing left with
		// a rotation y of 1, which is half a turn.
		Scenes.Hold(30, KeyCode.RightArrow);
		Assert.Equal(6.9f, samus.transform.position.x, 2);
		Assert.Equal(Samus.Facing.R, samus.face);
		Scenes.Hold(80, KeyCode.LeftArrow);
		Assert.Equal(Samus.Facing.L, samus.face);
		Assert.Equal(1, samus.transform.rotation.y, 3);
		Assert.Equal(0.9f, samus.transform.position.x, 2);
	}

	static float Peak(Samus samus, int frames) {
		float top = 0;
		Scenes.Hold(frames, KeyCode.A);
		for (int i = 0; i < 90; i++) {
			top = System.Math.Max(top, samus.transform.position.y);
			Scenes.Hold(1);
		}
		return top;
	}

	[Fact]
	public void LongerHoldJumpsHigherAndLands() {
		Samus samus = Play.Room();
		// Holding A for 6 frames peaks above 1.9, and holding it for 30 peaks more than 2 higher.
		// She lands back near y 1.4 with a jump available again.
		float low = Peak(samus, 6);
		Assert.True(samus.foot.jumpAvailable);
		float high = Peak(samus, 30);
		Assert.True(low > 1.9f && high > low + 2);
		Assert.True(samus.foot.jumpAvailable);
		Assert.Equal(1.4f, samus.transform.position.y, 0);
	}

	[Fact]
	public void NoSecondJumpInTheAir() {
		Samus samus = Play.Room();
		// Pressing A again 15 frames after a 30-frame jump does not lift her; she keeps falling.
		Scenes.Hold(30, KeyCode.A);
		Scenes.Hold(15);
		float y = samus.transform.position.y;
		Scenes.Hold(1, KeyCode.A);
		Assert.True(samus.transform.position.y < y);
		Assert.True(samus.rigid.velocity.y < 0);
	}

	[Fact]
	public void RunningJumpSpinsAndCarriesMomentum() {
		Samus samus = Play.Room();
		Scenes.Hold(5, KeyCode.RightArrow);
		// Jumping while running shows spinJumpFrame. The next 10 frames without input carry her
		// about one unit further right.
		Scenes.Hold(5, KeyCode.RightArrow, KeyCode.A);
		Assert.Equal("spinJumpFrame", samus.sprend.sprite.name);
		float x = samus.transform.position.x;
		Scenes.Hold(10);
		Assert.Equal(x + 1, samus.transform.position.x, 1);
	}

	[Fact]
	public void AimsUpOnGroundAndInAirAndShootsUp() {
		Samus samus = Play.Room();
		// Up, then up with S, aims RU and fires straight up at speed 8. Up during a jump gives
		// JUMPUPR.
		Scenes.Hold(1, KeyCode.UpArrow);
		Scenes.Hold(1, KeyCode.UpArrow, KeyCode.S);
		Assert.Equal(Samus.Facing.RU, samus.face);
		Projectile shot = Object.FindObjectOfType<Projectile>();
		Assert.Equal(new Vector3(0, 8, 0), shot.GetComponent<Rigidbody>().velocity);
		Scenes.Hold(3, KeyCode.A);
		Scenes.Hold(1, KeyCode.A, KeyCode.UpArrow);
		Assert.Equal(Samus.Facing.JUMPUPR, samus.face);
	}

	[Fact]
	public void MorphBallOnlyWithItemAndRoomToStand() {
		Samus samus = Play.Room();
		CapsuleCollider capsule = samus.SpriteGameObject.GetComponent<CapsuleCollider>();
		// Down leaves the collider height at 1.8 until she has the morph ball. Then it shrinks to
		// 0.5 and shots are blocked. A tile at (4, 3) keeps her in the ball through up and A; once
		// the tile is removed, up stands her back to 1.8.
		Scenes.Hold(3, KeyCode.DownArrow);
		Assert.Equal(1.8f, capsule.height);
		samus.GetMorphBall();
		Scenes.Hold(3, KeyCode.DownArrow);
		Assert.Equal(.5f, capsule.height);
		Assert.Equal("morphBallSprite", samus.sprend.sprite.name);
		Scenes.Hold(3, KeyCode.S);
		Assert.Null(Object.FindObjectOfType<Projectile>());
		GameObject ceiling = Scenes.Tile(4, 3);
		Scenes.Hold(3, KeyCode.UpArrow);
		Scenes.Hold(3, KeyCode.A);
		Assert.Equal(.5f, capsule.height);
		Object.Destroy(ceiling);
		Scenes.Hold(2, KeyCode.UpArrow);
		Assert.Equal(1.8f, capsule.height);
	}

	[Fact]
	public void ReturnPausesAndResumes() {
		Samus samus = Play.Room();
		// While paused, RightArrow leaves her at x 4.
		Scenes.Hold(1, KeyCode.Return);
		Assert.True(samus.characterFrozen);
		Assert.Equal("playpauseclip", samus.audioSourceHit.lastPlayed.name);
		Scenes.Hold(10, KeyCode.RightArrow);
		Assert.Equal(4, samus.transform.position.x);
		Scenes.Hold(1, KeyCode.Return);
		Scenes.Hold(10, KeyCode.RightArrow);
		Assert.True(samus.transform.position.x > 4.5f);
	}

	[Fact]
	public void GodModeHoldsHealthUntilTurnedOff() {
		Samus samus = Play.Room();
		// F1 turns god mode on, so 50 damage still leaves 10000000. Pressing F1 again turns it
		// off, and the next 50 damage gives 9999950.
		Scenes.Hold(1, KeyCode.F1);
		samus.takeDamage(50, Vector3.zero);
		Scenes.Hold(1);
		Assert.Equal(10000000, samus.health);
		Scenes.Hold(1, KeyCode.F1);
		samus.takeDamage(50, Vector3.zero);
		Scenes.Hold(1);
		Assert.Equal(9999950, samus.health);
	}

	[Fact]
	public void WallJumpClingsAndClimbs() {
		Samus samus = Play.Room();
		samus.GetWallJump();
		// Sixty frames left put her against the wall. Holding A and up climbs to between y 3.3 and
		// 3.4. After two more frames of A, she holds still while A stays down.
		Scenes.Hold(60, KeyCode.LeftArrow);
		Scenes.Hold(30, KeyCode.A, KeyCode.UpArrow);
		float y = samus.transform.position.y;
		Assert.InRange(y, 3.3f, 3.4f);
		Scenes.Hold(2, KeyCode.A);
		y = samus.transform.position.y;
		Scenes.Frames(30, KeyCode.A);
		Assert.Equal(y, samus.transform.position.y, 3);
	}
}
