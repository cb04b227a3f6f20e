/*
 * An enemy that slides 0.02 units per frame horizontally, turns around on Tile contact and hurts
 * Samus on touch. Once dead and far away it respawns at its start. Only the RedRipper-tagged
 * variant can be damaged by shots.
 */
using UnityEngine;

public class Rippers : BaseEnemy {
	public SpriteRenderer sprend;

	public Sprite f1;
	public Sprite f2;
	public int frame;

	public int maxFrameCounter = 2;
	public bool isFacingRight = false;

	void Start () {
		samus = FindObjectOfType<Samus>();
		cameraFollower = Camera.main.transform;
	}
	
	void Update () {
		runCameraChecks();
		if(!FreezeEnemy) {
			movement ();
		}
		if(isDead && isVeryFar()) {
			Reinitialize();
		}
	}
	public void Reinitialize() {
		isDead = false;
		transform.position = defaultPosition;
		isFacingRight = false;
		gameObject.SetActive(true);
	}
	private void movement() {
		Vector3 temp = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		if(isFacingRight) {
			temp.x += 0.02f;
		} else {
			temp.x -= 0.02f;
		}
		transform.position =  temp;
	}
	/// <summary>
	/// Turning flips the y rotation between 180 and 0 together with isFacingRight, so the sprite
	/// faces the way it moves.
	/// </summary>
	public void OnTriggerEnter(Collider other) {
		if(other.tag == "Tile") {
			if(isFacingRight) {
				transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
				isFacingRight = false;
			} else {
				transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
				isFacingRight = true;
			}
		}
		if(other.tag == "Samus") {
			GameObject go = other.gameObject;
			Samus s = go.GetComponentInParent<Samus>();
			// Damage only lands once Samus's currentIFrames has reached iFrames.
			if(s.currentIFrames >= s.iFrames) {
				s.takeDamage(bodyDamage, transform.position);
			}
		} else if(other.tag == "SamusPewPew") {
			Destroy(other.gameObject);
		}
		if(other.name == "BasicShot(Clone)" || other.name == "LongShot(Clone)" || other.name == "Missile(Clone)") {
			if(tag == "RedRipper") {
				ColliderHandler(other);
			} else {
				audioSource.PlayOneShot(TakeHit);
				other.GetComponentInParent<Projectile>().moveOffScreen();
			}
		}
	}
}
