/*
 * Shared enemy behaviour that subclasses drive from their own Update by calling handleCounters,
 * then runCameraChecks, and by passing trigger contacts to ColliderHandler. Start or initialize
 * records the spawn point and starting direction, which ReinitializeBase and isVeryFar measure
 * against. iFrameCounter links the pieces: a hit resets it to zero, handleCounters advances it,
 * and both damage and unfreezing wait until it reaches maxIFrames. Once HP reaches zero, Die rolls
 * a pickup a single time and marks the enemy dead; resetting it is left to the subclass.
 */
using UnityEngine;

/// <summary>
/// Size of the health pickup DropItem spawns: 5, 10 or 20 points.
/// </summary>
public enum healthDropCategory{
	FIVE,
	TEN,
	TWENTY
}

public enum initMoveDir{
	UP,
	DOWN,
	LEFT,
	RIGHT
}

public class BaseEnemy : MonoBehaviour {
	public float startX;
	public float startY;
	public int bodyDamage;
	public int maxHP;
	public int currentHP;
	public bool isInvincible = false;
	public Rigidbody rigid;

	public float frameCounter = 0;
	public int SineMovementCounter = 0;
	public float iFrameCounter = 0;
	public float jumpCounter;
	public initMoveDir moveDirection;
	public initMoveDir defaultMove;

	public float maxIFrames =.25f;
	public Transform cameraFollower;
	/// <summary>
	/// Spawn point captured in Start or initialize; isVeryFar measures Samus against this point,
	/// not against the enemy's current position.
	/// </summary>
	public Vector3 defaultPosition = new Vector3(0, 0, 0);
	public int animFrameCounter = 0;

	public AudioSource audioSource;
	public AudioClip TakeHit;
	public bool FreezeEnemy = true;
	public bool isDead = false;
	public Samus samus;

	public healthDropCategory healthDrop;
	//funky pickup stuff down here

	public GameObject missile;
	public GameObject health;
	public GameObject zebDrop;

	void Start(){
		audioSource = FindObjectOfType<Samus>().GetComponent<AudioSource>();
		cameraFollower = FindObjectOfType<CameraFollow>().transform;
		samus = FindObjectOfType<Samus>();
		defaultPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		audioSource = GetComponent<AudioSource>();
		samus = FindObjectOfType<Samus>();
		defaultMove = moveDirection;
	}

	/// <summary>
	/// Repeats the captures Start makes so that a subclass with its own Start still records
	/// defaultPosition and defaultMove; it also sets audioSource to this object's own source.
	/// </summary>
	public void initialize(){
		cameraFollower = FindObjectOfType<CameraFollow>().transform;
		samus = FindObjectOfType<Samus>();
		defaultPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		audioSource = GetComponent<AudioSource>();
		samus = FindObjectOfType<Samus>();
		defaultMove = moveDirection;
	}

	void Update(){
		//void per class
	}

	public virtual void Move(){

	}

	/// <summary>
	/// Frozen or paused Samus forces FreezeEnemy on. Each time iFrameCounter advances, the enemy is
	/// frozen again, so the runCameraChecks call that follows is what clears FreezeEnemy once the
	/// hit window has passed.
	/// </summary>
	public void handleCounters(){
		if(FindObjectOfType<Samus>().characterFrozen || FindObjectOfType<Samus>().pause){
			FreezeEnemy = true;
		}


		if(iFrameCounter < maxIFrames || (!FindObjectOfType<Samus>().characterFrozen && (!FindObjectOfType<Samus>().pause)))
		{
			iFrameCounter += Time.deltaTime;
			isInvincible = true;
			FreezeEnemy = true;
		} 
		animFrameCounter += 1;

	}

	/// <summary>
	/// For example, with a spawn x of 100 and Samus at x 109.5 the gap is 9.5 and the result is
	/// true; the vertical limit is 12.
	/// </summary>
	public bool isVeryFar(){
		if(Mathf.Abs(samus.transform.position.x - defaultPosition.x) >= 9.5f){
			return true;
		}
		if(Mathf.Abs(samus.transform.position.y - defaultPosition.y) >= 12f){
			return true;
		}

		return false;
	}

	public void ReinitializeBase(){
		this.transform.position = defaultPosition;
		currentHP = maxHP;
		isDead = false;
		isInvincible = false;
		iFrameCounter = 0;
	}

	public bool runCameraChecks(){
		// The box spans ±9.5 in x and ±7 in y around cameraFollower, so 19 by 14 units.
		Vector2 TopLeftOfSquare = new Vector2(cameraFollower.position.x - 9.5f, cameraFollower.position.y + 7);
		Vector2 BottomRightOfSquare = new Vector2(cameraFollower.position.x + 9.5f, cameraFollower.position.y - 7);
		if(this.transform.position.x < TopLeftOfSquare.x || this.transform.position.x > BottomRightOfSquare.x|| 
		   this.transform.position.y > TopLeftOfSquare.y || this.transform.position.y < BottomRightOfSquare.y)
		{
			// Zeb clones stay active off screen, yet the method still returns false for them.
			if(this.name != "Zeb(Clone)" && this.name != "RedZeb(Clone)"){
				this.gameObject.SetActive(false);
				if(samus.characterFrozen && !samus.walkingThroughDoors){
					FreezeEnemy = true;
				}
			}
			return false; 
		}
		else{
			this.gameObject.SetActive(true);
			// Unfreezing needs the hit window over, no pause, and Samus either unfrozen or walking
			// through a door.
			if(iFrameCounter >= maxIFrames && samus.pause == false){
				if(samus.characterFrozen == false || samus.walkingThroughDoors){
					FreezeEnemy = false;
				}
			}
		}
		return true;
	}

	public void ColliderHandler(Collider other){
		if(other.tag =="Samus"){
			GameObject g = other.gameObject;
			Samus pl = g.GetComponentInParent<Samus>();
			if(pl.currentIFrames >= pl.iFrames){
				pl.takeDamage(bodyDamage, this.transform.position);
			}
			
		}
		// Beams cost 1 HP and missiles 8, but only after the hit window; the RedRipper tag still
		// gets the sound and the timer reset without losing HP. The shot is moved off screen
		// whether or not it did damage.
		if(other.name == "BasicShot(Clone)" || other.name == "LongShot(Clone)" || other.name == "Spazer(Clone)"){
			if(iFrameCounter >= maxIFrames){
				if(tag != "RedRipper"){
					currentHP -= 1;
				}
				iFrameCounter = 0;
				samus.audioSourceHit.PlayOneShot(TakeHit);
			}
			Projectile proj = other.GetComponentInParent<Projectile>();
			proj.moveOffScreen();		
		}
		
		else if(other.name == "Missile(Clone)"){
			if(iFrameCounter >= maxIFrames){
				if(tag != "RedRipper"){
					currentHP -= 8;
				}
				iFrameCounter = 0;
				audioSource.PlayOneShot(TakeHit);
				FreezeEnemy = true;
				FindObjectOfType<Samus>().missileShotCounter = 0;
			}
			Projectile proj = other.GetComponentInParent<Projectile>();
			proj.moveOffScreen();		
		}
		
		// Die runs once; a dead enemy rolls for no further drop.
		if(currentHP <= 0 && !isDead){
			Die();
		}
	}

	public void Die(){

		DropItem();
		isDead = true;
	}

	public void DropItem(){
			// The roll comes before the reseed below, so reseeding from whole seconds of Time.time
			// affects later rolls, not this one.
			float roll = Random.Range(0, 1f);
			print(roll);
			Random.InitState(Mathf.FloorToInt(Time.time));
			// 25% of rolls give a health pickup sized by healthDrop. Another 25% give a missile
			// pickup, but only if Samus has missiles available.
			if(roll >= .5f){
			if(roll >= .75f ){
				GameObject dropped = Instantiate(health);
				zebDrop = dropped;
				Drop dropit = dropped.GetComponent<Drop>();
				dropit.transform.position = this.transform.position;
				dropit.isHealth = true;
				switch(healthDrop){
				case healthDropCategory.FIVE:
					dropit.health = 5;
					break;
				case healthDropCategory.TEN:
					dropit.health = 10;
					break;
				case healthDropCategory.TWENTY:
					dropit.health = 20;
					break;
				}
			} else if(samus.missileAvailable) {
				GameObject dropped = Instantiate(missile);
				zebDrop = dropped;
				Drop dropit = dropped.GetComponent<Drop>();
				dropit.transform.position = this.transform.position;
				dropit.isHealth = false;
			}
		}
		// Runs whether or not anything dropped: x and y are kept and z becomes -10, and
		// ReinitializeBase later restores the whole defaultPosition.
		this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, -10f);
	}
}
