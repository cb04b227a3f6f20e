/*
 * A door built from three tile objects that move 100 units down to open and back to their start
 * positions to close. Shots lower health: a missile door needs five missile hits, while a normal
 * door opens on one shot of any kind. A normal door closes after maxDoorOpen seconds or when Samus
 * leaves during a door walk. When Samus stands in the trigger and pushes toward the side
 * MakeSamusGoRight picks, the door starts her walk-through.
 */
using UnityEngine;

public class Door : MonoBehaviour {
	
	public float doorOpenCount;
	public CameraFollow cameraFollow;
	public float max;
	public float min;
	public bool isDoorOpen;
	public bool isMissileDoor;
	public AudioSource audioSource;
	public AudioClip openDoor;
	int isPinkDoorOpen;
	public int pinkdoorkey;
	public SpriteRenderer sprend1;
	private Vector3 dp1;
	
	public SpriteRenderer sprend2;
	private Vector3 dp2;
	
	public SpriteRenderer sprend3;
	private Vector3 dp3;

	public GameObject t1;
	public GameObject t2;
	public GameObject t3;
	
	public int health = 1;
	public int maxHealth = 1;
	public float maxDoorOpen = 4;
	public bool MakeSamusGoRight = true;
	// Use this for initialization
	void Start () {
		// Closed positions are captured at z 0, and MoveDoorOn restores them.
		dp1 = new Vector3 (t1.transform.position.x, t1.transform.position.y, 0);
		dp2 = new Vector3 (t2.transform.position.x, t2.transform.position.y, 0);
		dp3 = new Vector3 (t3.transform.position.x, t3.transform.position.y, 0);
		audioSource = GetComponent<AudioSource> ();
		if (isMissileDoor) {
			maxHealth = 5;
		}
		health = maxHealth;
	}
	
	// Update is called once per frame
	void Update () {
		// For a missile door the timer resets only health and the counter, and its tiles stay
		// lowered.
		if (doorOpenCount < maxDoorOpen && health <= 0) {
			doorOpenCount += Time.deltaTime;
		}
		if (doorOpenCount >= maxDoorOpen) {
			health = 1;
			if (!isMissileDoor) {
				MoveDoorOn ();
			}
			doorOpenCount = 0;
		}
	}
	
	void OnTriggerEnter(Collider other){
		if (other.tag == "SamusPewPew") {
			// Missile doors count only missile clones while closed, and other doors count any
			// shot.
			if(other.name == "Missile(Clone)" && isMissileDoor && !isDoorOpen)
				health--;
			else if(!isMissileDoor)
				health--;

			if (health == 0) {
				if(!isDoorOpen){
					MoveDoorOff ();
					isDoorOpen = true;
				}
				if(isMissileDoor){
					isPinkDoorOpen = 1;
				}

			}
		}
	}

	void OnTriggerExit(Collider other){
		Samus s = FindObjectOfType<Samus>();
		if (other.tag == "Samus" && s.walkingThroughDoors) {
			if(!isMissileDoor){
				MoveDoorOn ();
			}
		}
	}
	
	void OnTriggerStay(Collider other){
		if (other.tag == "Samus") {
			Samus s = FindObjectOfType<Samus>();

			if(isMissileDoor && health <= 0){	
				// An opened missile door sends Samus through only when she pushes in its direction
				// and is not already walking.
				if((Input.GetAxis("Horizontal") > 0 && MakeSamusGoRight) || (Input.GetAxis("Horizontal") < 0 && !MakeSamusGoRight)){
					if(!s.walkingThroughDoors){
						s.DoorWalkRight = MakeSamusGoRight;
						s.WalkThroughDoor();
					}
				}
			}
			if(isDoorOpen && !s.characterFrozen){
				s.DoorWalkRight = MakeSamusGoRight;
				if(Input.GetAxis("Horizontal") > 0 && MakeSamusGoRight || 	Input.GetAxis("Horizontal") < 0 && !MakeSamusGoRight){
					s.WalkThroughDoor();
				}
			}
			else if(s.walkingThroughDoors && !isDoorOpen){
				// When Samus arrives already walking through from the other side, the door opens
				// at once with the counter at 3.5, so with maxDoorOpen 4 it closes about half a
				// second later.
				doorOpenCount = 3.5f;
				MoveDoorOff();
				isDoorOpen = true;
				health = 0;
			}
		}  
	}
	
	public void MoveDoorOff(){
		// The clip is skipped while the source is playing, so sounds do not stack.
		if (!audioSource.isPlaying) {
			audioSource.PlayOneShot (openDoor);
		}
		// The move is relative, so each call lowers the tiles another 100 units; callers check
		// isDoorOpen first.
		t1.transform.position += new Vector3 (0, -100, 0);
		t2.transform.position += new Vector3 (0, -100, 0);
		t3.transform.position += new Vector3 (0, -100, 0);
	}
	
	public void MoveDoorOn(){
		if (!audioSource.isPlaying) {
			audioSource.PlayOneShot (openDoor);
		}
		// Missile doors are never closed by this method.
		if(!isMissileDoor){
			isDoorOpen = false;
			t1.transform.position = dp1;
			t2.transform.position = dp2;
			t3.transform.position = dp3;
		}
	}
	void OnDisable(){
		// Writes PlayerPrefs to disk when the door is disabled.
		PlayerPrefs.Save();
	}
}
