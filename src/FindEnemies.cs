using UnityEngine;

public class FindEnemies : MonoBehaviour {
	BaseEnemy[] go;
	// Use this for initialization
	void Start () {
		go = FindObjectsOfType<BaseEnemy>();
	}
	
	//Minimize runcameracheck to fixed update
	void FixedUpdate () {
		// Runs at the fixed-step rate; only enemies that existed at Start are checked.
		foreach (BaseEnemy b in go) {
			b.runCameraChecks();
		}
	}
}
