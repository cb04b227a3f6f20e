/*
 * Tracks Tile contact: staying in a Tile sets tagged and records that Tile's name, and leaving a
 * Tile clears tagged.
 */
using UnityEngine;

public class ZoomerCollision : MonoBehaviour {

	public bool tagged;
	public string s;
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerStay(Collider other){
		if (other.tag == "Tile") {
			tagged = true;
			s = other.name;
		}
	}
	
	void OnTriggerExit(Collider other){
		if (other.tag == "Tile") {
			tagged = false;
		}
	}

}
