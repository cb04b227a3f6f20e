/*
 * An enemy spawned by ZebSpawner that rises until it is 1.5 units above Samus, then flies sideways
 * toward the side Samus was on at spawn. When removed it sets the spawner's zebcount to 0, letting
 * the spawner make another, and a kill also hands over zebDrop.
 */
using UnityEngine;

public class Zeb : BaseEnemy {
	public SpriteRenderer sprend;

	public Sprite f1;
	public Sprite f2;
	public Sprite f3;
	public bool up = true;
	public bool attack;
	public bool active;
	private bool left, right;
	private ZebSpawner zref;

	// Use this for initialization
	void Start () {
		cameraFollower = Camera.main.transform;
		samus = FindObjectOfType<Samus>();
		audioSource = this.GetComponent<AudioSource>();
		// If Samus is to the right or at the same x, right is set and the sprite turns 180 degrees
		// about y.
		if(samus.transform.position.x - transform.position.x >= 0) {
			right = true;
			transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
		} else if(samus.transform.position.x - transform.position.x < 0) {
			left = true;
		}
		initialize();
	}

	public void getReferenceToSpawner(ZebSpawner z) {
		zref = z;
	}

	// Update is called once per frame
	void Update () {
		handleCounters();
		runCameraChecks();
		if(!FreezeEnemy) {
			movement();
		} else {
			if(currentHP == maxHP && active) {
				zref.zebcount = 0;
				Destroy(gameObject);
			}
			if(currentHP <= 0) {
				zref.zebcount = 0;
				// ZebSpawner spawns only while zebdrop is null, so a kill holds back the next Zeb
				// until that reference reads null.
				zref.zebdrop = zebDrop;
				Destroy(gameObject);
			}
			if(currentHP > 0) {
				if(Mathf.Abs(samus.transform.position.x - transform.position.x) > 8 && active) {
					zref.zebcount = 0;
					Destroy(gameObject);
				}
			}
		}
	}
	private void movement() {
		Samus samus = FindObjectOfType<Samus>();
		// For example, with Samus at y 0, a Zeb rising from -3 at 0.15 per frame stops once its y
		// reaches 1.5 and switches to attack.
		if((samus.transform.position.y - transform.position.y <= -1.5f && up)) {
			up = false;
			attack = true;
		} 
		if(up) {
			active = true;
			Vector3 temp = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
			if(samus.transform.position.y - transform.position.y > -1.5f) {
				temp.y += 0.15f;
			}
			transform.position =  temp;
		}
		if(attack) {
			Vector3 temp = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
			if(right) {
				temp.x += .1f;
			} else if(left) {
				temp.x -= .1f;
			}
			transform.position =  temp;
		} 
	}
	
	private void OnTriggerEnter(Collider other) {
		ColliderHandler(other);
	}
}
