/*
 * Holds two inspector flags for locking the camera's x and y axes.
 */
using UnityEngine;

public class CameraNoMove : MonoBehaviour {

	public bool lockx;
	public bool locky;
}
