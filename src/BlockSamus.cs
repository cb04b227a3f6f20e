/*
 * When Samus enters, moves the linked object to a fixed spot and shakes the camera once.
 */
using UnityEngine;

public class BlockSamus : MonoBehaviour
{
		public GameObject go;	
		void OnTriggerEnter (Collider other)
		{
				if (other.tag == "Samus") {
						go.transform.position = new Vector3(145,27,0);
						FindObjectOfType<CameraFollow>().shakeCamera();
				}
		}
}
