/*
 * Ground check for jumping: each frame a 0.2-unit downward ray against the Tile layer sets
 * jumpAvailable. Touching a Tile also sets landed.
 */
using UnityEngine;

public class Foot : MonoBehaviour {

	public bool jumpAvailable = true;
	public bool landed = true;

	void Start(){
		jumpAvailable = true;
		landed = true;
	}

	// Update is called once per frame
	void Update () {
		if (Physics.Raycast (transform.position, Vector3.down, 0.2f, LayerMask.GetMask("Tile"))) {
			jumpAvailable = true;
		} else {
			jumpAvailable = false;
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "Tile") {
			jumpAvailable = true;
			landed = true;
		}
	}
}
