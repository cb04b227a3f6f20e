/*
 * Drives a flying enemy that perches, swoops at Samus and climbs back. Each frame Update runs the
 * shared counters and camera check, draws the sprite, and moves only while unfrozen. Movement is a
 * set of flags: attack once Samus is close, down to dive, up to climb, horizontal to glide and
 * freeze to perch. OnTriggerEnter ends a climb or a dive on contact with a tile, and a perch lasts
 * perchCountMax seconds before Reo faces Samus again. A dead Reo is restored once it is on screen
 * and Samus is far from its spawn.
 */
using UnityEngine;

public class Reo : BaseEnemy {
	
	public float perchCount;
	public float perchCountMax = 1;
	private bool attack = false;
	private bool horizontal = false;
	private bool up = false;
	private bool right = false;
	private bool left = false;
	private bool down = false;
	private bool freeze = false;
	private RaycastHit hit;

	public Sprite F1;
	public Sprite F2;
	public Sprite TakeDamage;
	public SpriteRenderer sprend;

	/// <summary>
	/// Unity calls this instead of BaseEnemy.Start, so initialize is needed to record the spawn
	/// point; that call then replaces cameraFollower with the CameraFollow transform and
	/// audioSource with Reo's own.
	/// </summary>
	void Start(){
		samus = FindObjectOfType<Samus>();
		audioSource = FindObjectOfType<Samus>().GetComponent<AudioSource>();
		cameraFollower = Camera.main.transform;
		initialize();
	}

	public void Reinitialize(){
		currentHP = maxHP;
		this.transform.position = defaultPosition;
		attack = false;
		horizontal = false;
		up = false;
		right = false;
		left = false;
		down = false;
		this.gameObject.SetActive(true);
		ReinitializeBase();
		perchCount = 0;
		perchCountMax = 1;

	}

	/// <summary>
	/// Counts up to 3 show F1, up to 6 show F2, and 7 wraps; handleCounters also adds 1, so the
	/// count moves two steps per frame.
	/// </summary>
	private void animationHandler(){
		if(iFrameCounter <= maxIFrames && FreezeEnemy == true)
		{
		sprend.sprite = TakeDamage;
			return;
		}
		if(animFrameCounter <= 3){
			sprend.sprite = F1;
		}else if(animFrameCounter <= 6){
			sprend.sprite = F2;
		} else{
			animFrameCounter = 0;
		}
		animFrameCounter += 1;

	}

	void Update(){
		handleCounters();
		runCameraChecks();
		animationHandler();
		if(!FreezeEnemy){
			movement();
		}
		if(freeze == true){
			perchCount += Time.deltaTime;
		}
		// When a perch ends, Reo turns toward Samus and freeze clears so movement can resume.
		if(perchCount >= perchCountMax){
			if(samus.transform.position.x - this.transform.position.x < 0){
				left = true;
				right = false;
			}else if(samus.transform.position.x - this.transform.position.x > 0){
				right = true;
				left = false;
			} 
			freeze = false;
			perchCount = 0;
		}
		// runCameraChecks runs a second time here just for its on-screen result.
		if(runCameraChecks() && isDead && isVeryFar()){
			Reinitialize();
		}
	}

	private void movement(){
		Samus samus = FindObjectOfType<Samus>();
		if(freeze == false){
			if(attack == false && up == false){
				// Attack begins once Samus is within 8 across and 12 vertically; until then the
				// facing follows her x every frame.
				attack = Mathf.Abs(samus.transform.position.x - this.transform.position.x) <= 8 && Mathf.Abs(samus.transform.position.y - this.transform.position.y) <= 12;
				if(samus.transform.position.x - this.transform.position.x < 0){
					left = true;
					right = false;
				}else if(samus.transform.position.x - this.transform.position.x > 0){
					right = true;
					left = false;
				}
				Vector3 direction = transform.TransformDirection(Vector3.right);
				Vector3 direction2 = transform.TransformDirection(Vector3.left);

				// A tile within 1 unit on either side overrides the facing and turns Reo away from
				// it.
				if(Physics.Raycast(transform.position, direction, out hit, 1) && hit.collider.tag == "Tile"){
					left = true;
					right = false;
				}else if(Physics.Raycast(transform.position, direction2, out hit, 1) && hit.collider.tag == "Tile"){
					left = false;
					right = true;
				}
			}
			if(horizontal == false && up == false){
				// Glide while attacking when Samus is more than 0.68 below, unless a dive is
				// already under way.
				horizontal = (attack && samus.transform.position.y - this.transform.position.y < -0.68f) && !down;
			}
			if(attack == true){
				//Drop down,
				if(samus.transform.position.y - this.transform.position.y < -0.68f){
					if(up == false && down == false){
						Vector3 temp = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
						temp.y -= 0.18f;
						this.transform.position = temp;
						down = true;
					}
				}
			}
			if(attack == true){
				// A climb starts when Samus is above, but a tile within 1 unit overhead turns it
				// straight into a dive.
				if(samus.transform.position.y - this.transform.position.y > 0){
					if(up == false && down == false){
						Vector3 temp = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
						temp.y += 0.18f;
						this.transform.position = temp;
						up = true;
						Vector3 direction = transform.TransformDirection(Vector3.up);
						if(Physics.Raycast(transform.position, direction, out hit, 1) && hit.collider.tag == "Tile"){
							up = false;
							down = true;
						}
					}
				}
			}
			if(horizontal == true){
				if(up == false && down == false){
					Vector3 temp = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
					Vector3 direction = transform.TransformDirection(Vector3.right);
					Vector3 direction2 = transform.TransformDirection(Vector3.left);

					if(Physics.Raycast(transform.position, direction, out hit, 1) && hit.collider.tag == "Tile"){
						left = true;
						right = false;
					}else if(Physics.Raycast(transform.position, direction2, out hit, 1) && hit.collider.tag == "Tile"){
						left = false;
						right = true;
					}
					if(right){
						temp.x += 0.05f;
					} else if(left){
						temp.x -= 0.05f;
					}
					this.transform.position = temp;
				}
			}
			// Each frame of a climb moves 0.18 up and 0.05 sideways, turning away from side tiles.
			if(up == true){
				Vector3 temp = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
				temp.y += 0.18f;
				Vector3 direction = transform.TransformDirection(Vector3.right);
				Vector3 direction2 = transform.TransformDirection(Vector3.left);
				if(Physics.Raycast(transform.position, direction, out hit, 1) && hit.collider.tag == "Tile"){
					left = true;
					right = false;
				}else if(Physics.Raycast(transform.position, direction2, out hit, 1) && hit.collider.tag == "Tile"){
					left = false;
					right = true;
				}
				if(left){
					temp.x -= 0.05f;
				} else if(right){
					temp.x += 0.05f;
				}
				this.transform.position = temp;
			}
			if(down == true){
				Vector3 temp = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
				temp.y -= 0.18f;
				if(left){
					temp.x -= 0.05f;
				}else if(right){
					temp.x += 0.05f;
				}
				Vector3 direction = transform.TransformDirection(Vector3.down);
				// A floor tile within 1 unit turns the dive into a climb only when Samus is more
				// than 1.5 below; otherwise the dive continues until OnTriggerEnter clears down.
				if(Physics.Raycast(transform.position, direction, out hit, 1) && hit.collider.tag == "Tile"){
					if(samus.transform.position.y - this.transform.position.y < -1.5f){
						down = false;
						up = true;
					}
				}
				this.transform.position = temp;
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "Samus"){
			GameObject g = other.gameObject;
			Samus pl = g.GetComponentInParent<Samus>();
			if(pl.currentIFrames >= pl.iFrames){
				pl.takeDamage(bodyDamage, this.transform.position);
			}
		} 
		
		if(other.tag == "Tile"){
			// A tile hit while climbing perches Reo, unless a tile within 1 unit to the left or
			// right shows it struck a wall, in which case it does not perch.
			if(up){
				up = false;
				freeze = true;
				Vector3 direction2 = transform.TransformDirection(Vector3.left);
				Vector3 direction = transform.TransformDirection(Vector3.right);
				if(Physics.Raycast(transform.position, direction2, out hit, 1) && hit.collider.tag == "Tile"){
					freeze = false;
				}else if(Physics.Raycast(transform.position, direction, out hit, 1) && hit.collider.tag == "Tile"){
					freeze = false;
				}

			}else if(down){
				down = false;			
			}
			
		}
		else if(isInvincible == false && other.tag == "SamusPewPew"){		
				FindObjectOfType<CameraFollow>().audioSource.PlayOneShot(TakeHit);
		}
		ColliderHandler(other);
	}


}
