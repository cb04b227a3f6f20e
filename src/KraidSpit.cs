/*
 * Controls one blob that Kraid spits. Start launches it left and upward with a random speed,
 * Update spins its sprite and destroys it after 10 s, and trigger contacts end it on hitting
 * Samus, a player shot or a tile.
 */
using UnityEngine;

public class KraidSpit : MonoBehaviour {
	public float MaxTimedLife = 10f;
	public float timedLife = 0;
	public Vector3 Velocity;

	public bool isDestructible = true;
	public int damage;
	private Rigidbody rigid;

	public Sprite F1;
	public Sprite F2;
	public Sprite F3;
	public Sprite F4;
	public SpriteRenderer sprend;
	private int frameCount;
	public GameObject drop;
	// Use this for initialization
	void Start () {
		this.rigid = this.GetComponent<Rigidbody>();
		// x falls in [-8, -5) and y in [4, 7), so blobs in one volley, all spawned at the same
		// point, fly apart.
		rigid.velocity = new Vector3(Random.Range(-8f, -5f), Random.Range(4f, 7f), 0);
	}
	
	// Update is called once per frame
	void Update () {
		animationHandler();
		timedLife += Time.deltaTime;
		if(timedLife >= 10f){
			Destroy(this.gameObject);
		}

	}

	public void moveOffScreen(){
		this.transform.position = new Vector3(0,0,0);
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "Samus"){
			GameObject g = other.gameObject;
			Samus pl = g.GetComponentInParent<Samus>();
			// Deals 8 and disappears only once Samus's invulnerability has lapsed; otherwise it
			// keeps flying.
			if(pl.currentIFrames >= pl.iFrames){
				pl.takeDamage(8, this.transform.position);
				Destroy(this.gameObject);
			}
		} else if(other.tag == "SamusPewPew"){
			DropItem();
			other.GetComponentInParent<Projectile>().moveOffScreen();
		} else if(other.tag == "Tile"){
			Destroy(this.gameObject);
		} 
	}

	/// <summary>
	/// Steps one frame every third Update through F1 to F4, turning a quarter each time; any sprite
	/// other than F1 to F3 goes back to F1.
	/// </summary>
	private void animationHandler(){
		frameCount +=1;
		if(sprend.sprite == F1 && frameCount == 3){
			frameCount = 0;
			sprend.sprite = F2;
			this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
		}
		else if(sprend.sprite == F2 && frameCount == 3){
			frameCount = 0;
			sprend.sprite = F3;
			this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));}
		else if(sprend.sprite == F3 && frameCount == 3){
			frameCount = 0;
			sprend.sprite = F4;
			this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 270));
		}
		else if(frameCount == 3){
			frameCount = 0;
			sprend.sprite = F1;
			this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
		}
	
	}

    /// <summary>
    /// A roll below 0.25 spawns a pickup with isHealth false, 0.25 to 0.5 a 20-point health pickup,
    /// and above 0.5 nothing; the blob is destroyed in every case.
    /// </summary>
    public void DropItem()
    {
        float roll = Random.Range(0, 1f);
        Random.InitState(Mathf.FloorToInt(Time.time));
        print(roll);
        if (roll <= .5f)
        {
            if (roll >= .25f)
            {
                GameObject dropped = Instantiate(drop);
                Drop dropit = dropped.GetComponent<Drop>();
                dropit.transform.position = this.transform.position;
                dropit.isHealth = true;
                dropit.health = 20;
            }
            else
            {
                GameObject dropped = Instantiate(drop);
                Drop dropit = dropped.GetComponent<Drop>();
                dropit.transform.position = this.transform.position;
                dropit.isHealth = false;

            }
        }

        Destroy(this.gameObject);
    }

}
