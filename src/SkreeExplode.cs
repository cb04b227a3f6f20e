using UnityEngine;

public class SkreeExplode : MonoBehaviour {

	/// <summary>
	/// Set when this child trigger touches a tile; Skree reads it and resets it.
	/// </summary>
	public bool startTimer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void OnTriggerEnter(Collider other) {
		if(other.tag == "Tile") {
			startTimer = true;
		}
	}
}
