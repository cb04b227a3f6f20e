using UnityEngine;

public class WinScreen : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// GetKeyDown is true only on the frame Return goes down, so holding it loads once.
		if (Input.GetKeyDown (KeyCode.Return)) {
			Application.LoadLevel("TitleScreen");
		}
	}
}
