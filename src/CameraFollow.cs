/*
 * Positions the camera each frame and owns the level music. Update follows the player on one axis
 * and holds the other at a saved lock coordinate. It pauses while Samus walks through doors or
 * movement is disabled, and after a death it loads a death scene. smoothMoveCameraToTarget is
 * called repeatedly during door transitions to slide the camera sideways, then saves the new lock
 * coordinate that LockX holds. The play methods swap the looping clip on the shared AudioSource,
 * and S points at the last awakened instance.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public static CameraFollow S;
	public Vector3 offset = new Vector3(0, 0.5f, 0); //the distance between the camera and the player


	public Transform poi; // this is the player
	public float easingU; //easing constant: 0 is how camera should be unmoved
	private Camera cam;
	private Vector3 moveX;
	private Vector3 moveY;

	public bool lockX = true; // if locking x
	public bool isCameraMovable = true; // if camera can move
	public bool _________________;
	public bool isMovingThroughDoors;
	public float delX;
	public float xLockPosition; // saved position for x locking
	public float yLockPosition; // saved position for y locking

	public Vector3 startposition;
	public float tileOverage;
	public bool stopRight;
	public bool isTesting;
	
	public AudioSource audioSource;
	public float minY;

	public AudioClip chozoRoom;
	public AudioClip normalRoom;
	public AudioClip introSong;
	public AudioClip die;
	public AudioClip bossRoom;
	public float dieMusicCounter;
	public bool dead;
	private float shakeTimer;
	private Vector3 shakePosition;

	void Start(){
		// Low floor for the y clamp in LockX; the boss trigger raises it to 17.8.
		minY = -100;
	}

	public void playDead(){
		audioSource.Stop ();
		audioSource.loop = false;
		// Looping is turned off so the death clip plays once, and dead starts the countdown in
		// Update.
		audioSource.PlayOneShot (die);
		dead = true;
			
	}

	public void playItemRoom(){
		audioSource.Stop ();
		audioSource.loop = true;
		audioSource.clip = chozoRoom;
		audioSource.Play ();
	}
	public void playNormalRoom(){
		audioSource.Stop ();
		audioSource.loop = true;
		audioSource.clip = normalRoom;
		audioSource.Play ();
	}

	public void playBossRoom(){
		audioSource.Stop ();
		audioSource.loop = true;
		audioSource.clip = bossRoom;
		audioSource.volume = .7f;
		audioSource.Play ();
	}

	public void getLockX(bool isLock){
		lockX = isLock;
	}

	public void shush(){
		audioSource.Stop ();
	}


	public void play(){
		audioSource.Play();
	}

	void Awake(){
		delX = 0;
		moveX = new Vector3 (.1f, 0, 0);
		moveY = new Vector3 (0, .1f, 0);
		S = this;
		isCameraMovable = true;
		cam = GetComponent<Camera> ();
		audioSource = GetComponent<AudioSource> ();
	}

	public bool smoothMoveCameraToTarget(bool isMovingRight){
		isMovingThroughDoors = true;
		// Each call steps 0.1 units and adds 0.1 to delX in either direction, so a slide from delX
		// 0 runs about 166 calls before passing 16.5; in this class delX is zeroed only in Awake.
		if (isMovingRight && delX <= 16.5f) {
			transform.position += moveX;
			delX += moveX.x;
			return false;
		} else if (delX <= 16.5f) {
			transform.position -= moveX;
			delX += moveX.x;
			return false;
		}
		// Once the slide is finished, the camera's coordinate on the locked axis is recorded so
		// LockX keeps it there.
		isMovingThroughDoors = false;
		if (lockX) {
			xLockPosition = transform.position.x;
		}
		else{
			yLockPosition = transform.position.y;
		}
		return true;
	}

	void Update () {
		if (dead) {
			dieMusicCounter += Time.deltaTime;
			print (dieMusicCounter);
				// After 2.5 seconds of death music, the main level goes to one death scene and any
				// other level goes to the custom one.
				if (dieMusicCounter >= 2.5f) {
					if(Application.loadedLevelName == "FINAL_LEVEL_1"){
						Application.LoadLevel("DeadScreen");
					}
					else{
						Application.LoadLevel("DeadScreenCustom");
					}
				}
		}
		// Testing mode snaps straight to the player at z -10 and skips easing and locks.
		if (isTesting) {
			transform.position = new Vector3(poi.transform.position.x, poi.transform.position.y, -10);
		} 
		else if (FindObjectOfType<Samus> ().walkingThroughDoors || !isCameraMovable){

		} 
		else {
			LockX ();
		}
	}

	public void shakeCamera(){
		// A zero timer marks a new shake, so the rest position is captured only at its start. Each
		// call jitters up to 0.5 units on x and y, and after a summed second of calls the camera
		// returns to rest.
		if(shakeTimer == 0){
			shakePosition = new Vector3(transform.position.x, transform.position.y, -10);
		}
		transform.position = new Vector3 (shakePosition.x + Random.Range (-.5f, .5f), shakePosition.y + Random.Range (-.5f, .5f), -10);
		shakeTimer += Time.deltaTime;
		if (shakeTimer >= 1) {
			transform.position = shakePosition;
			shakeTimer = 0;
		}
	}
	private void LockX(){
		Vector3 pos, pp, desired;
		if (lockX) {
			pos = transform.position;
			pp = poi.position + offset;
			// Blend by easingU: with easingU 0.2, camera x 10 and target x 20, the blend gives 12.
			// With lockX only z keeps the blended value, y snaps to the player but no lower than
			// minY, and x is held at xLockPosition.
			desired = (1 - easingU) * pos + easingU * pp;
			desired.y = pp.y;
			if (desired.y < minY) {
				desired.y = minY;
			}
			desired.x = xLockPosition;
			transform.position = desired;
		} else {
			pos = transform.position;
			pp = poi.position + offset;
			desired = (1 - easingU) * pos + easingU * pp;
			// Unlocked x follows the player's x directly without the offset, while y is held at
			// yLockPosition.
			desired.x = poi.transform.position.x;
			desired.y = yLockPosition;
			transform.position = desired;
		}
	}
	
	private void moveCameraToY(float y){
	}	
}
