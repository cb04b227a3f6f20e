using UnityEngine;

public class PowerUp2 : MonoBehaviour {
	public AudioClip ac;
	public float maxMusicTimer = 4.8f;
	public SpriteRenderer sprend;
	public Sprite f1;
	public Sprite f2;
	public Sprite f3;
	public Sprite f4;
	public Sprite f5;
	private Samus s;
	public int hp = 1;
	public float timer;
	public float musicTimer;
	private bool frozen;
	private bool got;
	
	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().playOnAwake = false;
		GetComponent<AudioSource>().clip = ac;
		hp = 1;
	}
	
	// Update is called once per frame
	void Update () {
		//This prevents the game from updating any other game objects but this one
		if(got){
			// Runs every frame after pickup, so the player stays frozen for the whole jingle even
			// if something else unfreezes them.
			s.freezeCharacter();
			frozen = true;
			// Counts only after pickup; with the default 4.8 the player is released about 4.8
			// seconds after touching the item.
			musicTimer += Time.deltaTime;
		}
		// 4.8 is how long the startup music is for the item room
		if(got && musicTimer >= maxMusicTimer){
			s.unfreezeCharacter();
			FindObjectOfType<CameraFollow>().playItemRoom();
			Destroy(gameObject);
		}
		// Once frozen is set the animation timer stops, so the sprite holds the frame it had at
		// pickup.
		if(!frozen){
			timer += Time.deltaTime;
		}
		// The item shows f5 until one shot brings hp to 0, and only then cycles f1 to f4 and can
		// be collected.
		if(hp <= 0){
			if(timer <= .05f){
				sprend.sprite = f1;
			}else if(timer > .05f && timer <= .1f){
				sprend.sprite = f2;
			}else if(timer > .1f && timer <= .2f){
				sprend.sprite = f3;
			}else if(timer > .2f && timer <= .3f){
				sprend.sprite = f4;
			}else{
				// Past 0.3 s the timer wraps to 0, so the next frame shows f1 again and the cycle
				// repeats.
				timer = 0;
			}
		}else{
			sprend.sprite = f5;
		}
	}
    void OnTriggerEnter(Collider other){
		if(other.tag == "SamusPewPew"){
			// Shots keep lowering hp below 0; any value of 0 or less counts as revealed.
			hp --;
		}
		// The !got check stops a second touch from replaying the jingle or granting the ability
		// twice.
		if(other.tag=="Samus" && !got && hp <= 0){
			GameObject k = GameObject.Find("Samus");
			FindObjectOfType<CameraFollow>().shush();
			GetComponent<AudioSource>().Play();
			s = k.GetComponent<Samus>();
			got = true;
			s.getLongShot();
		}
	}
}


public class PowerUp3 : MonoBehaviour {
	public AudioClip ac;
	public float maxMusicTimer = 4.8f;
	public SpriteRenderer sprend;
	public Sprite f1;
	public Sprite f2;
	public Sprite f3;
	public Sprite f4;
	private Samus s;
	public float timer;
	public float musicTimer;
	public GameObject poop;
	private bool frozen;
	private bool got;
	
	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().playOnAwake = false;
		GetComponent<AudioSource>().clip = ac;
	}
	
	// Update is called once per frame
	void Update () {
		//This prevents the game from updating any other game objects but this one
		if(got){
			s.freezeCharacter();
			frozen = true;
			musicTimer += Time.deltaTime;
		}
		// 4.8 is how long the startup music is for the item room
		if(musicTimer >= maxMusicTimer){
			s.unfreezeCharacter();
			FindObjectOfType<CameraFollow>().playNormalRoom();
			// The poop object is removed together with this item once the jingle ends.
			Destroy(poop);
			Destroy(gameObject);
		}
		if(!frozen){
			timer += Time.deltaTime;
		}
		if(timer <= .05f){
			sprend.sprite = f1;
		}else if(timer > .05f && timer <= .1f){
			sprend.sprite = f2;
		}else if(timer > .1f && timer <= .2f){
			sprend.sprite = f3;
		}else if(timer > .2f && timer <= .25f){
			sprend.sprite = f4;
		}else{
			timer = 0;
		}
	}
    void OnTriggerEnter(Collider other){
		if(other.tag=="Samus" && !got){
			GameObject k = GameObject.Find("Samus");
			GetComponent<AudioSource>().Play();
			s = k.GetComponent<Samus>();
			got = true;
			s.getSpazer();
		}
	}
}


public class PowerUp4 : MonoBehaviour {
	public AudioClip ac;
	public float maxMusicTimer = 4.8f;
	public SpriteRenderer sprend;
	public Sprite f1;
	public Sprite f2;
	public Sprite f3;
	public Sprite f4;
	private Samus s;
	public float timer;
	public float musicTimer;
	private bool frozen;
	private bool got;
	
	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().playOnAwake = false;
		GetComponent<AudioSource>().clip = ac;
	}
	
	// Update is called once per frame
	void Update () {
		//This prevents the game from updating any other game objects but this one
		if(got){
			s.freezeCharacter();
			frozen = true;
			musicTimer += Time.deltaTime;
		}
		// 4.8 is how long the startup music is for the item room
		if(musicTimer >= maxMusicTimer){
			s.unfreezeCharacter();
			FindObjectOfType<CameraFollow>().playNormalRoom();
			Destroy(gameObject);
		}
		if(!frozen){
			timer += Time.deltaTime;
		}
		if(timer <= .05f){
			sprend.sprite = f1;
		}else if(timer > .05f && timer <= .1f){
			sprend.sprite = f2;
		}else if(timer > .1f && timer <= .2f){
			sprend.sprite = f3;
		}else if(timer > .2f && timer <= .25f){
			sprend.sprite = f4;
		}else{
			timer = 0;
		}
	}
    void OnTriggerEnter(Collider other){
		if(other.tag=="Samus" && !got){
			GameObject k = GameObject.Find("Samus");
			GetComponent<AudioSource>().Play();
			s = k.GetComponent<Samus>();
			got = true;
			s.GetWallJump();
		}
	}
}


public class Projectile : MonoBehaviour {
	public float MaxTimedLife = 10;
	public float velocity = 8;
    public int damage = 0;
	public float timedLife = 0;
	public bool isDestructible = true;

	void Start () {
	}
	void Update () {

		timedLife += Time.deltaTime;
		// Shots with isDestructible false are never removed by age.
		if(timedLife > MaxTimedLife && isDestructible) { //Memory Management
            // Only LongShot clones go through moveOffScreen, so only they lower the shot count on
            // timeout.
            if(name == "LongShot(Clone)")
            moveOffScreen();

			Destroy(gameObject);
		}
	}

	public void moveOffScreen()
    {
        if (name == "LongShot(Clone)")
        {
            FindObjectOfType<Samus>().numShotsOnScreen -= 1;
            // Clamps the count at 0 so an extra decrement cannot leave it negative.
            if (FindObjectOfType<Samus>().numShotsOnScreen < 0)
            {
                FindObjectOfType<Samus>().numShotsOnScreen = 0;
            }
        }
		// Destroy takes effect at the end of the frame, so moving the transform afterwards still
		// works this frame.
		Destroy(gameObject);
		transform.position = new Vector3(0, 0, 0);
	}

	void OnCollisionEnter(Collision other){
        moveOffScreen();
	}

}


public class EnableJump : MonoBehaviour {
	public bool jumpAvailable = false;

	void OnTriggerEnter(Collider other){ 
		if(other.tag=="Tile"){
			// Set only on entering a Tile; nothing here clears it again.
			jumpAvailable = true;
		}
	}
}


public class F1s : MonoBehaviour {
    // Level switcher that allows the user to press either F1 or F2 and change the level

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // F1 takes priority if both keys are pressed in the same frame.
        if (Input.GetKeyDown(KeyCode.F1))
        {
            Application.LoadLevel("FINAL_LEVEL_1");
        }else if (Input.GetKeyDown(KeyCode.F2))
        {
            Application.LoadLevel("_Custom_Level");
        }
    }
}


public class LevelHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
