/*
 * Pressing A appends one line for each Tile-tagged object to a text file in the working directory.
 * Each line holds the object's name and its x and y position, separated by spaces.
 */
using UnityEngine;
using System.IO;

public class CreateMap : MonoBehaviour {

	public float ymin = 363;
	public float ymax = 420;
	public float xmin = 147;
	public float xmax = 320;

	public GameObject tileReader;
	float xcount = 147;
	float ycount = 363;

	string createText = string.Empty;

	// Use this for initialization
	void Start() {
	}
	
	void createMap(){
		// The file is opened in append mode, so repeated presses add the same entries again.
		using (StreamWriter sw = new StreamWriter("poo.txt", true)) {
			GameObject[] go = GameObject.FindGameObjectsWithTag("Tile");
			foreach(GameObject g in go){
				createText = g.name + " " + g.transform.position.x + " " + g.transform.position.y + "\n";
				sw.Write(createText);
			}
		}
	}

	void Update() {
		if (Input.GetKeyDown (KeyCode.A)) {
			createMap ();
			print ("DONE");
		}
	}
}
