/*
 * Draws a two-digit number with two sprite renderers and loops a warning sound below 20. Awake
 * captures the start position, and HideHud and ShowHud then move it only along z, to -11 or 1,
 * keeping the captured x and y.
 */
using UnityEngine;

public class HealthHudHandler : MonoBehaviour {
	public SpriteRenderer sprend10;
	public SpriteRenderer sprend1;
	public Sprite zero,one,two,three,four,five,six,seven,eight,nine;

	private Vector3 defaultPosition;
	private AudioSource audioSource;

	void Awake() {
		audioSource = GetComponent<AudioSource>();
		defaultPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	}
	public void HideHud() {
		defaultPosition.z = -11f;
		transform.position = defaultPosition;
	}
	public void ShowHud() {
		defaultPosition.z = 1f;
		transform.position = defaultPosition;
	}
	public void UpdateSprites(int newHealth) {
		// Each call below 20 restarts the clip and sets it looping. At 20 or more only the loop
		// flag is cleared, so the clip ends after its current pass.
		if(newHealth < 20) {
			audioSource.Play();
			audioSource.loop = true;
		} else {
			audioSource.loop = false;
		}
		// For the tens digit, 57 gives 5 and 123 gives 2, with the hundreds dropped. Negatives
		// give -1 to -9 and fall to default, so -15 shows 00.
		switch(newHealth%100/10) {
		case 0:
			sprend10.sprite = zero;
			break;
		case 1:
			sprend10.sprite = one;
			break;
		case 2:
			sprend10.sprite = two;
			break;
		case 3:
			sprend10.sprite = three;
			break;
		case 4:
			sprend10.sprite = four;
			break;
		case 5:
			sprend10.sprite = five;
			break;
		case 6:
			sprend10.sprite = six;
			break;
		case 7:
			sprend10.sprite = seven;
			break;
		case 8:
			sprend10.sprite = eight;
			break;
		case 9:
			sprend10.sprite = nine;
			break;
		default:
			sprend10.sprite = zero;
			break;
		}
		switch(newHealth%10) {
		case 0:
			sprend1.sprite = zero;
			break;
		case 1:
			sprend1.sprite = one;
			break;
		case 2:
			sprend1.sprite = two;
			break;
		case 3:
			sprend1.sprite = three;
			break;
		case 4:
			sprend1.sprite = four;
			break;
		case 5:
			sprend1.sprite = five;
			break;
		case 6:
			sprend1.sprite = six;
			break;
		case 7:
			sprend1.sprite = seven;
			break;
		case 8:
			sprend1.sprite = eight;
			break;
		case 9:
			sprend1.sprite = nine;
			break;
		default:
			sprend1.sprite = zero;
			break;
		}
	}
}
