using UnityEngine;

public class ZebSpawner : MonoBehaviour {

	public GameObject zebPrefab,zebdrop;
	public int zebcount;
	private float time = 4f;
	// Use this for initialization

	void Start () {
	
	}

	void spawnZeb() {
		GameObject zebGO = Instantiate (zebPrefab);
		Zeb zeb = zebGO.GetComponent<Zeb>();
		zeb.getReferenceToSpawner(this);
		zebGO.transform.position = this.transform.position;
		zebcount++;
	}
	
	// Update is called once per frame
	void Update () {
		// Spawns only when no Zeb is alive and no drop from the last kill is still present; the
		// drop's destruction re-enables spawning.
		if(zebcount == 0 && zebdrop == null) {
			spawnZeb();
		}
	}
}
