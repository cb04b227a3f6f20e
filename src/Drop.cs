/*
 * A pickup that flickers between two sprites, lives eight seconds, and on touching the
 * Samus-tagged collider either adds its health amount or refills missiles, then removes itself.
 * Any trigger contact restarts the lifetime clock.
 */
using UnityEngine;

public class Drop : MonoBehaviour {
	public Sprite h1,h2, m1,m2;
	public SpriteRenderer sprend;
	public AudioSource audioSource;
	public AudioClip mPick, hPick;
	public int health,frameCounter;


	private float currentLife, timedLife = 8f;
	public bool isHealth = true;
	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		frameCounter ++;
		currentLife += Time.deltaTime;
		if(currentLife >= timedLife) {
			Destroy(this.gameObject);
		}
		if(isHealth) {
			// The health cycle runs over three frames: count 1 shows h2, count 2 shows h1 and
			// count 3 resets. A sprite other than h1 or h2 resets the count every frame.
			if(sprend.sprite == h1 && frameCounter < 2) {
				sprend.sprite = h2;
			} else if(sprend.sprite == h2 && frameCounter < 4) {
				sprend.sprite = h1;
			} else {
				frameCounter = 0;
			}
		} else {
			if(frameCounter < 2) {
				sprend.sprite = m2;
			} else if(frameCounter < 4) {
				sprend.sprite = m1;
			} else {
				frameCounter = 0;
			}
		}
	}
	void OnTriggerEnter(Collider other) {
		currentLife = 0f;
		if(other.tag == "Samus") {
			if(isHealth) {
				Samus s1 = FindObjectOfType<Samus>();
				s1.rechargeHealth(health);
				timedLife = 6f;
				// Playing through the camera's source lets the sound outlive this object.
				FindObjectOfType<CameraFollow>().audioSource.PlayOneShot(hPick);
				this.transform.position = Vector3.zero;
				Destroy(this.gameObject);
			} else {
				Samus s2 = FindObjectOfType<Samus>();
				if(s2.maxMissiles > s2.currentMissiles) {
					s2.rechargeMissiles();
					timedLife = 6f;
					FindObjectOfType<CameraFollow>().audioSource.PlayOneShot(mPick);

				}
				Destroy(this.gameObject);
			}
		}
	}
}
