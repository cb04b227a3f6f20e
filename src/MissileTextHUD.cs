/*
 * Extends the health display with a hundreds digit, so a count shows as three sprites. It reuses
 * the inherited digit sprites and the tens and ones renderers, and it leaves the warning sound
 * untouched.
 */
using UnityEngine;

public class MissileTextHUD : HealthHudHandler {
	public SpriteRenderer sprend100;

	public void UpdateMissiles(int newHealth) {
		// Counts of 1000 or more give a quotient above 9 and show 0 here, so 1234 reads 034. A
		// count of 250 splits into 2, 5 and 0.
		switch(newHealth/100) {
		case 0:
			sprend100.sprite = zero;
			break;
		case 1:
			sprend100.sprite = one;
			break;
		case 2:
			sprend100.sprite = two;
			break;
		case 3:
			sprend100.sprite = three;
			break;
		case 4:
			sprend100.sprite = four;
			break;
		case 5:
			sprend100.sprite = five;
			break;
		case 6:
			sprend100.sprite = six;
			break;
		case 7:
			sprend100.sprite = seven;
			break;
		case 8:
			sprend100.sprite = eight;
			break;
		case 9:
			sprend100.sprite = nine;
			break;
		default:
			sprend100.sprite = zero;
			break;
		}
		// Tens and ones follow the inherited rule, so any negative count shows 000.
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
