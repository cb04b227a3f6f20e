/*
 * A crawler that moves 0.04 units per frame in one of four directions, turning from the tagged
 * flags on A, D and X and rotating to match the direction and isCW. Update runs the inherited
 * counters and camera checks and moves it unless it is frozen or dead. Once dead and far away it
 * respawns at its start through Reinitialize.
 */
using UnityEngine;

public class Zoomer : BaseEnemy{
	public ZoomerCollision A,D,X;
	public Sprite F1,F2, TakeDamage;
	public SpriteRenderer sprend;

	public bool isCW;
	public bool defaultisCW;
	public Vector3 defaultRotation;
	private float delX = 0.04f;
	void Start () {
		defaultRotation = transform.rotation.eulerAngles;
		defaultisCW = isCW;
		// audioSource is taken from the Samus object, not from this one.
		audioSource = FindObjectOfType<Samus>().GetComponent<AudioSource>();
		initialize();
	}
	
	// Update is called once per frame
	void Update () {
		handleCounters();
		runCameraChecks();
		animationHandler ();
		if(!FreezeEnemy && !isDead) {
			Move ();
		} 
		// Respawn needs runCameraChecks to return true as well as isDead and isVeryFar.
		if(runCameraChecks() && isDead && isVeryFar()) {
			Reinitialize();
		}
	}
	public void Reinitialize() {
		transform.position = defaultPosition;
		// Restores the spawn rotation from the Euler angles captured in Start.
		transform.rotation = Quaternion.Euler(defaultRotation.x, defaultRotation.y, defaultRotation.z);
		currentHP = maxHP;
		isInvincible = false;
		iFrameCounter = maxIFrames;
		isDead = false;
		moveDirection = defaultMove;
		gameObject.SetActive(true);
		ReinitializeBase ();
	}
	private void Handler() {
		if(isVeryFar()) {
			runCameraChecks();
			Reinitialize();
		}
	}
	private void animationHandler() {
		// While frozen inside the hit window the damage sprite replaces the cycle.
		if(iFrameCounter <= maxIFrames && FreezeEnemy) {
			sprend.sprite = TakeDamage;
			return;
		}
		// F1 holds on counts 0-3 and F2 on 4-6, then the counter resets. This method never
		// increments the counter itself.
		if(animFrameCounter <= 3) {
			sprend.sprite = F1;
		} else if(animFrameCounter <= 6) {
			sprend.sprite = F2;
		} else {
			animFrameCounter = 0;
		}
	}

	public override void Move() {
		findFace ();
		switch(moveDirection) {
			case initMoveDir.UP:
				// The axis not being moved along is rounded to the nearest whole unit each step,
				// so moving UP from x 3.02 snaps x to 3.
				this.transform.position = new Vector3(Mathf.Round(transform.position.x), transform.position.y + delX, transform.position.z);
				break;
			case initMoveDir.DOWN:
				this.transform.position = new Vector3(Mathf.Round(transform.position.x), transform.position.y - delX, transform.position.z);
				break;
			case initMoveDir.RIGHT:
				this.transform.position = new Vector3(transform.position.x + delX, Mathf.Round(transform.position.y), transform.position.z);
				break;
			case initMoveDir.LEFT:
				this.transform.position = new Vector3(transform.position.x - delX, Mathf.Round(transform.position.y), transform.position.z);
				break;
		}
	}

	private void spriteHandler() {

	}

	private void findFace() {
		// When clockwise, an untagged X turns the direction clockwise, RIGHT to DOWN and UP to
		// RIGHT. A tagged X with a tagged D turns it counter-clockwise, RIGHT to UP. Otherwise the
		// direction is kept.
		if(isCW){ 
			if(!X.tagged) {
				switch(moveDirection) {
					case initMoveDir.RIGHT:
						moveDirection = initMoveDir.DOWN;
						break;
					case initMoveDir.LEFT:
						moveDirection = initMoveDir.UP;
						break;
					case initMoveDir.UP:
						moveDirection = initMoveDir.RIGHT;
						break;
					case initMoveDir.DOWN:
						moveDirection = initMoveDir.LEFT;
						break;
				}
			} else if(D.tagged) {
				switch(moveDirection) {
					case initMoveDir.RIGHT:
						moveDirection = initMoveDir.UP;
						break;
					case initMoveDir.LEFT:
						moveDirection = initMoveDir.DOWN;
						break;
					case initMoveDir.UP:
						moveDirection = initMoveDir.LEFT;
						break;
					case initMoveDir.DOWN:
						moveDirection = initMoveDir.RIGHT;
						break;
				}
			}
		} else { 
			// The counter-clockwise case mirrors this: an untagged X turns counter-clockwise, and
			// a tagged X with a tagged A turns clockwise.
			if(!X.tagged) {
				switch(moveDirection) {
					case initMoveDir.RIGHT:
						moveDirection = initMoveDir.UP;
						break;
					case initMoveDir.LEFT:
						moveDirection = initMoveDir.DOWN;
						break;
					case initMoveDir.UP:
						moveDirection = initMoveDir.LEFT;
						break;
					case initMoveDir.DOWN:
						moveDirection = initMoveDir.RIGHT;
						break;
				}
			} else if(A.tagged) {
				switch(moveDirection) {
					case initMoveDir.RIGHT:
						moveDirection = initMoveDir.DOWN;
						break;
					case initMoveDir.LEFT:
						moveDirection = initMoveDir.UP;
						break;
					case initMoveDir.UP:
						moveDirection = initMoveDir.RIGHT;
						break;
					case initMoveDir.DOWN:
						moveDirection = initMoveDir.LEFT;
						break;
				}
			}
		}
		if(isCW) {
			switch(moveDirection) {
				case initMoveDir.DOWN:
					transform.rotation = Quaternion.Euler(new Vector3(0,0,-90));
					break;
				case initMoveDir.UP:
					transform.rotation = Quaternion.Euler(new Vector3(0,0, 90));
					break;
				case initMoveDir.RIGHT:
					transform.rotation = Quaternion.Euler(new Vector3(0,0, 0));
					break;
				case initMoveDir.LEFT:
					transform.rotation = Quaternion.Euler(new Vector3(0,0, -180));
					break;
			}
		} else {
			// Each angle here is the clockwise angle turned 180 degrees, so DOWN is -90 above and
			// 90 here.
			switch(moveDirection) {
				case initMoveDir.DOWN:
					transform.rotation = Quaternion.Euler(new Vector3(0,0,90));
					break;
				case initMoveDir.UP:
					transform.rotation = Quaternion.Euler(new Vector3(0,0, -90));
					break;
				case initMoveDir.RIGHT:
					transform.rotation = Quaternion.Euler(new Vector3(0,0, 180));
					break;
				case initMoveDir.LEFT:
					transform.rotation = Quaternion.Euler(new Vector3(0,0, 0));
					break;
			}
		}
		// The flags go back to X true and A and D false after every call, so without fresh changes
		// before the next frame the direction holds.
		X.tagged = true;
		A.tagged = false;
		D.tagged = false;
	}
	private void OnTriggerEnter(Collider other) {
		ColliderHandler (other);
	}
}
