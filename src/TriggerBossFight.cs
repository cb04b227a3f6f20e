/*
 * Samus's first entry alerts the boss, raises the camera floor to 17.8, switches to boss music and
 * destroys this trigger.
 */
using UnityEngine;

public class TriggerBossFight : MonoBehaviour
{
		void OnTriggerEnter (Collider other)
		{
				if (other.tag == "Samus") {
						FindObjectOfType<Kraid> ().samusishere = true;
						CameraFollow c = FindObjectOfType<CameraFollow> ();
						c.minY = 17.8f;
						c.playBossRoom ();
						Destroy (gameObject);
				}
		}
}
