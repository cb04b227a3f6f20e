/*
 * Component holding only a private FreezeAll method with an empty body.
 */
using UnityEngine;

public class Utils : MonoBehaviour
{
	private void FreezeAll() {
	}
}
