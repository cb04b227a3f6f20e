/*
 * Title screen followed by level select. Return on the title moves the title out of view and
 * brings the selection screen to the origin. After that, right shift toggles the selector between
 * level 1 at y 0.45 and the custom level at y 0.25, and return loads the chosen level.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
		public GameObject TitleScreen;
		public GameObject LevelSelectionScreen;

		public GameObject Selector;

		bool isInTitle = true;
		bool isLevel1 = true;
		bool selectAvailable = true;
	
		// Use this for initialization
		void Start ()
		{	
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (isInTitle && Input.GetKeyDown (KeyCode.Return)) {

						isInTitle = false;

						Vector3 levelOnScreen = new Vector3 (0, 0, 0);

						Vector3 titleOffScreen = new Vector3 (100, 100, -1);
		
						TitleScreen.transform.position = titleOffScreen;
						LevelSelectionScreen.transform.position = levelOnScreen;

				} else if (!isInTitle) {
						// selectAvailable is re-armed by the same press it gates, so each
						// right-shift press toggles exactly once.
						if (Input.GetKeyDown (KeyCode.RightShift)) {
								selectAvailable = true;
						}
						if (Input.GetKeyDown (KeyCode.RightShift) && isLevel1 && selectAvailable) {
								isLevel1 = false;
								Selector.transform.position = new Vector3 (Selector.transform.position.x, 0.25f, Selector.transform.position.z);
								selectAvailable = false;
								print ("I'm on customLevel");
						} else if(Input.GetKeyDown (KeyCode.RightShift) && !isLevel1 && selectAvailable) {
								Selector.transform.position = new Vector3 (Selector.transform.position.x, 0.45f, Selector.transform.position.z);
								isLevel1 = true;
								selectAvailable = false;
								print ("I'm on level 1");
						}else if( Input.GetKeyDown (KeyCode.Return)){
								if(isLevel1){
									Application.LoadLevel("FINAL_LEVEL_1");
								}
								else{
									Application.LoadLevel("_Custom_Level");
								}

						}
				}
		}
}
