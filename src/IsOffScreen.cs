using UnityEngine;

/// <summary>
/// Has no fields and no behaviour; attaching it changes nothing.
/// </summary>
public class IsOffScreen : MonoBehaviour {
   
	// Use this for initialization
	void Start () {
      
	}
	
	// Update is called once per frame
	void Update () {
    }
}
