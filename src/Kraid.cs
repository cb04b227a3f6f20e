/*
 * Runs the Kraid boss fight as a per-frame state machine. Once samusishere is set, Update walks
 * Kraid left with a bobbing gait until walkTowardsSamus reports arrival; then, on the activate
 * flag, it records his resting position and unfreezes Samus. From there actionCounter drives a
 * cycle: whenever it is zero, decideAction picks spitting, standing or falling, the matching
 * routine runs until it sets the counter back to zero, and animationHandler swaps sprites. hp is
 * reduced from outside, by KraidHeadBox, and once it drops below zero Die sinks Kraid and loads
 * the win screen.
 */
using UnityEngine;

public enum kraidanimation{
	STANDING,
	SPITTING,
	FALLING
}

public class Kraid: MonoBehaviour {
	public int hp = 250;
	public float walkTime = 0;
	public float healthRegenCounter = 0f;
	public float healTime = 0f;
	/// <summary>
	/// Chooses the mouth sprite here and, in KraidHeadBox, decides whether missiles hurt; nothing
	/// in Kraid writes it.
	/// </summary>
	public float headHP;
	Vector3 spitPosition = new Vector3(0.119f, 0.246f, 0);

	public Sprite puke;
	public Sprite mclosed;
	public Sprite mopen1;
	public Sprite mopen2;
	public Sprite mopen3;
	public Sprite bodyslam;
	public Sprite punch;
	public SpriteRenderer sprend;

	public int spitCounter = 0;
	
	private bool doneWalkingToSamus = false;
	public bool activate = false;
	public bool samusishere = false;

	public int damageTakenThisAnimation = 0;

	public float actionCounter;

	public float winCounter = 0f;

	/// <summary>
	/// Phase of the fall sequence, from 0 to 3; Fall sets it back to 0 when the sequence completes.
	/// </summary>
	private int numberoffalls = 0;
	/// <summary>
	/// Stage of Die: 0 while sinking, 1 to play the win clip once, 10 after that.
	/// </summary>
	private int doneBeingDead = 0;
	private bool isDead= false;

	public AudioSource audiosource;
	public AudioClip win;

	private float originalY;
	/// <summary>
	/// Rest point for shake, Fall and Die; it is set on arrival, on activation and when a fall
	/// begins.
	/// </summary>
	private Vector3 originalPosition;
	private Vector3 originalBoxColliderPosition;
	public GameObject spit;
	public GameObject headBox;

	public kraidanimation currentAnimation = kraidanimation.STANDING;

	private void regenheadHealth(){
	}

	/// <summary>
	/// walkTime grows by 16 per second, so bob = 3·sin(walkTime) repeats about every 0.39 s
	/// (2π/16). In the positive half Kraid steps 0.1 left at originalY + bob. In the negative half
	/// he holds still, the camera shakes, and arrival at x ≤ 154 stores the position and returns
	/// true.
	/// </summary>
	public bool walkTowardsSamus(){
		walkTime += Time.deltaTime*16f;
		float bob = 3*Mathf.Sin(walkTime); 

			if(bob < 0){
				if(this.transform.position.x <= 154){
				originalPosition = new Vector3(this.transform.position.x, this.transform.position.y, 0);
				return true;
			} else{
				FindObjectOfType<CameraFollow>().shakeCamera();
				return false;
			}

		}else{
		this.transform.position = new Vector3(this.transform.position.x - 0.1f, originalY + bob, 0);
				return false;
		}
	}

	private void shake(){
		this.transform.position = new Vector3(Random.Range(-0.2f, 0.2f) + originalPosition.x, originalPosition.y + Random.Range(-0.2f, 0.2f), 0);
	}

	void Start(){
		originalY = this.transform.position.y;
		audiosource = GetComponent<AudioSource>();
	}

	void Update(){
		if(hp < 0){
			isDead = true;
		}
		// At hp 250 this gives green 0.625 and blue 12.5; blue only drops below 1 under 20 hp.
		sprend.color = new Color(1.0f, hp/400f, hp/20f);
		if(!FindObjectOfType<Samus>().pause)
		{
			if(!isDead && samusishere){
				regenheadHealth();
				//go towards samus.
				//check to see when kraid has stopped.
				//once kraid has stopped, the boss is officially activated.

				if(doneWalkingToSamus == false){
					doneWalkingToSamus = walkTowardsSamus();
				}else{
					if(activate == true){
						originalPosition = new Vector3(this.transform.position.x, this.transform.position.y, 0);
						activate = false;
						FindObjectOfType<Samus>().unfreezeCharacter();
					}	
					if(doneWalkingToSamus == true){
						//Draw the default kraid and animations.
						if(currentAnimation == kraidanimation.STANDING){
							// More than four hits in a standing cycle zeroes the timer, so
							// decideAction picks a new action this same frame.
							if(damageTakenThisAnimation > 4){
								actionCounter = 0;
							}
							kraidIdle();
							animationHandler();
						}else if(currentAnimation == kraidanimation.SPITTING){
							//puke projectile handling
							kraidSpit();
						}else if(currentAnimation == kraidanimation.FALLING){
							Fall();
						}

						if(actionCounter == 0){
							decideAction();
						}
						actionCounter += Time.deltaTime;
					}
				}
				}
				if(isDead){
					Die();
				}
		}
	}
	/// <summary>
	/// A roll up to 0.2 spits, up to 0.4 stands, and anything above falls (about 60%). A fall
	/// snapshots the position so Fall can return to it.
	/// </summary>
	private void decideAction(){
		float roll = Random.Range(0f, 1f);
		if(roll <= 0.2f){
			currentAnimation = kraidanimation.SPITTING;
		} else if(roll <= 0.4f){
			currentAnimation = kraidanimation.STANDING;
		} else {
			currentAnimation = kraidanimation.FALLING;
			originalPosition = this.transform.position;
		}
		animationHandler();
	}

	/// <summary>
	/// Shakes for 2 s, waits until 2.5 s, then fires 1, 2 or 3 blobs (a third of the chance each)
	/// from (153, 19). Resetting the timer to 2 spaces volleys 0.5 s apart, and after the 13th
	/// volley the timer goes to 0 for a new decision.
	/// </summary>
	private void kraidSpit(){
		//Stationary spit
		if(actionCounter < 2)
		{
			//shake
			shake();
		} else if (actionCounter >= 2.5f){
			spitCounter += 1;
			float roll = Random.Range(0f, 1f);
			if(roll <= 0.33f){
				GameObject spit1 = Instantiate(spit);
				spit1.transform.position = new Vector3(153, 19, 0);
			}else if(roll <= 0.66f){
				GameObject spit1 = Instantiate(spit);
				GameObject spit2 = Instantiate(spit);
				spit1.transform.position = new Vector3(153, 19, 0);
				spit2.transform.position = new Vector3(153, 19, 0);

			}else{
				GameObject spit1 = Instantiate(spit);
				GameObject spit2 = Instantiate(spit);
				GameObject spit3 = Instantiate(spit);
				spit1.transform.position = new Vector3(153, 19, 0);
				spit2.transform.position = new Vector3(153, 19, 0);
				spit3.transform.position = new Vector3(153, 19, 0);
			}
			if(spitCounter > 12){
				spitCounter = 0;
				actionCounter = 0;
			} else {
				actionCounter = 2f; 
			}

		}

	}

	private void animationHandler(){
		if(currentAnimation == kraidanimation.STANDING){
			if(headHP >= 6f){
				sprend.sprite = mclosed;
			}else if(headHP >= 4f){
				sprend.sprite = mopen1;
			}else if(headHP >= 1f){
				sprend.sprite = mopen2;
			}else{
				sprend.sprite = mopen3;
			}
			if(hp < 0){
				isDead = true;	
			}
		}
		else if(currentAnimation == kraidanimation.SPITTING){
			sprend.sprite = puke;
		}else if(currentAnimation == kraidanimation.FALLING){
			sprend.sprite = bodyslam;
		}
		else {
			if(headHP <= 0f){
				sprend.sprite = mopen3;
			}
		}

	}	
	/// <summary>
	/// Resets whenever hits are 4 or fewer, so with few hits standing lasts one frame before the
	/// next decision.
	/// </summary>
	private void kraidIdle(){
		//doing nothing of consequence. Return back.
			if(actionCounter >= 6f || damageTakenThisAnimation <= 4){
				damageTakenThisAnimation = 0;
				actionCounter = 0;
			}
		}
	/// <summary>
	/// Speeds are per frame. Phase 0 drops by 0.3 to y ≤ 0, then turns 90°; phase 1 jumps to x 190
	/// at Samus's height; phase 2 slides left to x ≤ 100, then stands upright at y 0; phase 3 rises
	/// back to originalPosition and zeroes actionCounter.
	/// </summary>
	private void Fall(){
			if(this.transform.position.y > 0 && numberoffalls == 0){
				this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y - 0.3f, 0);
			} 
			else if(numberoffalls == 0){
				numberoffalls = 1;
				this.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
			} 
			else if(numberoffalls == 1){
				Vector3 samuspos = FindObjectOfType<Samus>().transform.position;
				this.transform.position = new Vector3(190f, samuspos.y, 0);
				numberoffalls += 1;
			}
			else if(numberoffalls == 2){
				if(this.transform.position.x > 100){
					this.transform.position = new Vector3(this.transform.position.x - 1f, this.transform.position.y, 0);
				} else {
				this.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
				this.transform.position = new Vector3(originalPosition.x, 0f, 0);
				numberoffalls += 1;

				}
			} else if(numberoffalls == 3){
				if(this.transform.position.y < originalPosition.y){
					this.transform.position = new Vector3(originalPosition.x, this.transform.position.y + 1f, 0);
				} else {
					this.transform.position = originalPosition;
					actionCounter = 0;
					numberoffalls = 0;
				}
			}

			
		}
	
	void OnTriggerEnter(Collider other){
		if(other.tag == "Samus"){
			GameObject g = other.gameObject;
			Samus pl = g.GetComponentInParent<Samus>();
			if(pl.currentIFrames >= pl.iFrames){
				pl.takeDamage(15, this.transform.position);
			}
		}
	}
	/// <summary>
	/// Runs on every unpaused frame after death, lowering the shake centre by 0.1 each time.
	/// winCounter advances on every call except the one that marks stage 1, so the 9 s include the
	/// time spent sinking.
	/// </summary>
	private void Die()
	{
		shake();
		originalPosition.y -= 0.1f;
		sprend.sprite = mopen3;
		FindObjectOfType<Samus>().freezeCharacter();

		if(originalPosition.y < 0 && doneBeingDead == 0)
		{
			doneBeingDead = 1;
			return;
		} else if(doneBeingDead == 1){
		 	audiosource.PlayOneShot(win);
		 	FindObjectOfType<CameraFollow>().shush();
			doneBeingDead = 10;

		}
		winCounter += Time.deltaTime;
		if(winCounter > 9)
		{ 
		Application.LoadLevel("WinScreen");
		}
	}

}
