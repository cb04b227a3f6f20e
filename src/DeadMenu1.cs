/*
 * Death menu for the custom level: right shift toggles the selector between its scene position and
 * a fixed spot. Return reloads the custom level on continue, or the title screen otherwise.
 */
using UnityEngine;

public class DeadMenu1 : MonoBehaviour {
	
	public GameObject selector;
	
	Vector3 defaultPosition;
	
	int levelKeyCode;
	
	bool isContinue = true;
	
	// Use this for initialization
	void Start () {
		levelKeyCode = PlayerPrefs.GetInt("CurrentLevel", 10);
		
		isContinue = true;
		defaultPosition = new Vector3(selector.transform.position.x, selector.transform.position.y, selector.transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.RightShift)) {
			if (isContinue) {
				isContinue = false;
				selector.transform.position = new Vector3(-1.8f, .11f, 0);
			} else {
				selector.transform.position = new Vector3(defaultPosition.x, defaultPosition.y);
				isContinue = true;
			}
		}
		if (Input.GetKeyDown (KeyCode.Return)) {
			if (isContinue) {
				Application.LoadLevel ("_Custom_Level");
			} else {
				Application.LoadLevel("TitleScreen");
			}
		}
	}
}
