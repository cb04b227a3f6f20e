/*
 * When Samus touches it, it unfreezes her and then moves her 0.1 units right each frame until her
 * x passes 145. Then it destroys itself.
 */
using UnityEngine;

public class MoveSamusSomePixels : MonoBehaviour {

	CameraFollow cam;
	Samus s;

	bool moveallthethings;
	bool done;

	// Use this for initialization
	void Start () {
		cam = FindObjectOfType<CameraFollow> ();
		s = FindObjectOfType<Samus> ();
	}
	
	// Update is called once per frame
	void Update () {
		if(moveallthethings){
			if(s.transform.position.x <= 145){
				s.transform.position += new Vector3(.1f, 0,0);
			}
			else{
				Destroy (gameObject);
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "Samus") {
			moveallthethings = true;
			s.unfreezeCharacter();
		}
	}
}
