/*
 * Carries the same two axis-lock flags and a Samus trigger check.
 */
using UnityEngine;

public class CameraNoMove1 : MonoBehaviour
{
		public bool lockx;
		public bool locky;

		void OnTriggerEnter (Collider other)
		{
				if (other.tag == "Samus") {
				}
		}
}
