/*
 * A ceiling enemy that waits until Samus is within 3 units horizontally, then falls while drifting
 * toward Samus. When its child SkreeExplode touches a Tile, startTimer begins a countdown of
 * maxTimer seconds. The Skree then bursts into four projectiles, hides at z = -10 and freezes, and
 * once dead and far away it resets through Reinitialize.
 */
using UnityEngine;

public class Skree : BaseEnemy {
	public SpriteRenderer sprend;

	public Sprite f1;
	public Sprite f2;
	public Sprite f3;
	public Sprite TakeDamage;
	public int frame;

	public Transform samusPosition;
	public float timer;
	public bool attack;

	public GameObject skreeprojectile;

	private SkreeExplode go;

	public int maxFrameCounter = 2;
	public float maxTimer = 3;

	/// <summary>
	/// This is the fall per frame. A Tile contact zeroes it and Reinitialize restores it.
	/// </summary>
	private float currentVelocity = 0.18f;

	void Start () {
		defaultPosition = new Vector3(transform.position.x, transform.position.y, 0f);
		samus = FindObjectOfType<Samus>();
		cameraFollower = Camera.main.transform;
		samusPosition = FindObjectOfType<Samus>().transform;
		bodyDamage = 8;
		maxHP = 2;
		currentHP = 2;
		audioSource = GetComponent<AudioSource>();
		// Overrides the field's default of 3, so the countdown lasts one second.
		maxTimer = 1;
		go = GetComponentInChildren<SkreeExplode>();
		initialize ();
	}
	/// <summary>
	/// Puts it back at its spawn point, alive and hanging, ready to dive again.
	/// </summary>
	public void Reinitialize() {
		ReinitializeBase();
		attack = false;
		currentVelocity = 0.18f;
		samus = FindObjectOfType<Samus>();
		cameraFollower = Camera.main.transform;
		samusPosition = FindObjectOfType<Samus>().transform;
		bodyDamage = 8;
		maxHP = 2;
		currentHP = 2;
		audioSource = GetComponent<AudioSource>();
		maxTimer = 1;
		go = GetComponentInChildren<SkreeExplode>();
		initialize ();
	}
	
	void Update () {
		handleCounters();
		runCameraChecks();
		animationHandler ();
		if(!FreezeEnemy) {
			// Explode parks the Skree at z = -10, and this check keeps it from moving there.
			if(transform.position.z >= -0.5f) {
				movement();
			}
		}
		if(go.startTimer) {
			timer += Time.deltaTime;
		}
		if(timer >= maxTimer) {
			explode();
			go.startTimer = false;
			timer = 0f;
		}
		if(isDead && isVeryFar()) {
			Reinitialize();
		}
	}

	private void animationHandler() {
		// While frozen inside the hit window the damage sprite shows and the cycle counter is not
		// advanced.
		if(iFrameCounter <= maxIFrames && FreezeEnemy) {
			sprend.sprite = TakeDamage;
			return;
		}
		// Each sprite holds for six counts: f1 to 6, f2 to 12 and f3 to 18. Count 19 resets the
		// counter and keeps f3 for that frame.
		if(animFrameCounter <= 6) {
			sprend.sprite = f1;
		} else if(animFrameCounter <= 12) {
			sprend.sprite = f2;
		} else if(animFrameCounter <= 18) {
			sprend.sprite = f3;
		} else {
			animFrameCounter = 0;
		}
		animFrameCounter ++;
	}

	private void movement () {
		Samus samus = FindObjectOfType<Samus>();
		SkreeExplode go = GetComponentInChildren<SkreeExplode>();
		if(!attack) {
			// Once set, attack stays true, so the dive continues even if Samus moves away.
			attack = Mathf.Abs(samus.transform.position.x - transform.position.x) <= 3;
		}
		if(attack) {
			Vector3 temp = new Vector3 (transform.position.x, transform.position.y, transform.position.z);

			temp.y -= currentVelocity;

			if(samus.transform.position.x - transform.position.x > 0) {
				temp.x += 0.05f;
			} else if(samus.transform.position.x - transform.position.x < 0) {
				temp.x -= 0.05f;
			}
			// Position stops updating once the countdown starts, holding the Skree where its child
			// touched.
			if(!go.startTimer) {
				transform.position = temp;
			}
		}
	}
	public void OnTriggerEnter(Collider other) {
		if(other.tag == "Tile") {
			currentVelocity = 0f;
		}

		ColliderHandler(other);
	}

	public void explode() {
		if(!isDead) {
			GameObject temp = Instantiate(skreeprojectile);
			temp.transform.position = transform.position;
			SkreeProjectile sp = temp.GetComponent<SkreeProjectile>();
			// Velocities are per frame: two move sideways at 0.5, and two move 0.4 sideways while
			// rising 0.5.
			sp.Velocity = new Vector3(.5f, 0, 0);

			GameObject temp2 = Instantiate(skreeprojectile);
			temp2.transform.position = transform.position;

			sp = temp2.GetComponent<SkreeProjectile>();
			sp.Velocity = new Vector3(-0.5f, 0, 0);

			GameObject temp3 = Instantiate(skreeprojectile);
			temp3.transform.position = transform.position;

			sp = temp3.GetComponent<SkreeProjectile>();
			sp.Velocity = new Vector3(0.4f, .5f, 0);

			GameObject temp4 = Instantiate(skreeprojectile);
			temp4.transform.position = transform.position;

			sp = temp4.GetComponent<SkreeProjectile>();
			sp.Velocity = new Vector3(-0.4f, .5f, 0);
		}
		isDead = true;
		FreezeEnemy = true;
		transform.position = new Vector3 (defaultPosition.x, defaultPosition.y, -10f);
	}

}
