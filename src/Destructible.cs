/*
 * A shootable block that can hide a linked Tile. Shots lower health, and at zero with a tile
 * attached the tile moves to z -11. After maxDoorOpen seconds health resets and the tile returns
 * to z 0. The tile is picked up from any touching Tile and dropped when the block leaves the
 * camera box, and a standing block hurts Samus on contact.
 */
using UnityEngine;

public class Destructible : MonoBehaviour {

	public int health = 1;
	public float doorOpenCount;
	public float maxDoorOpen = 4;
	public Tile tile1;
	public CameraFollow cameraFollow;
	public bool isDoorOpen;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Counting runs only after health reaches zero, so with maxDoorOpen 4 the block restores
		// four seconds later.
		if (doorOpenCount < maxDoorOpen && health <= 0) {
			doorOpenCount += Time.deltaTime;
		}
		// Without a linked tile the counter stays at its limit and health is reset each frame
		// until a tile is picked up.
		if (doorOpenCount >= maxDoorOpen) {
			health = 1;
			if(tile1 != null){
				MoveDoorOn ();
				doorOpenCount = 0;
			}
		}

		runCameraChecks();
	}

	public void runCameraChecks(){
		// Box is ±11.5 wide and ±7 tall around the camera. A camera at (20, 5) gives x 8.5–31.5
		// and y -2–12.
		Vector2 topLeft = new Vector2(cameraFollow.transform.position.x - 11.5f, cameraFollow.transform.position.y + 7);
		Vector2 bottomRight = new Vector2(cameraFollow.transform.position.x + 11.5f, cameraFollow.transform.position.y - 7);
		if(transform.position.x < topLeft.x || transform.position.x > bottomRight.x ||
		   transform.position.y > topLeft.y || transform.position.y < bottomRight.y){
			// Clearing tile1 lets OnTriggerStay pick up whichever Tile touches next.
			tile1 = null;
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "SamusPewPew") {
			health--;
			// Only the step to exactly zero opens the block; further hits push health negative
			// without opening again.
			if (health == 0 && tile1 != null) {
				MoveDoorOff ();
			}
		}
		if (other.tag == "Tile" && isDoorOpen) {
			// While the block is open, a Tile that enters is sent to the world origin.
			other.transform.position = Vector3.zero;
		}
	}


	void OnTriggerStay(Collider other){
		if (other.tag == "Tile") {
			if (tile1 == null) {
				tile1 = other.GetComponent<Tile> ();
			}
		}
		// Contact deals 8 only while the block stands and Samus's invulnerability window has run
		// out.
		if (other.tag == "Samus" && health > 0) {
			Samus s = FindObjectOfType<Samus>();
			if(s.currentIFrames >= s.iFrames){
				s.takeDamage(8, transform.position);
			}
		}
	}

	public void MoveDoorOff(){
		// Keeps the tile's x and y and changes only its depth.
		Vector3 off = new Vector3 (tile1.transform.position.x, tile1.transform.position.y, -11);
		tile1.transform.position = off;
		isDoorOpen = true;
	}
	
	public void MoveDoorOn(){
		Vector3 dp1 = new Vector3 (tile1.transform.position.x, tile1.transform.position.y, 0);
		if(tile1 != null){
			tile1.transform.position = dp1;
		}
		isDoorOpen = false;
	}
}
