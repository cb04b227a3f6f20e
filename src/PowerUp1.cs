/*
 * A collectible that cycles four sprites and on Samus contact calls getMissile and plays its clip.
 * It freezes Samus every frame until musicTimer reaches maxMusicTimer, then unfreezes Samus,
 * restores room music and destroys itself.
 */
using UnityEngine;

public class PowerUp1 : MonoBehaviour {

	public AudioClip ac;
	public float maxMusicTimer = 4.8f;


	public SpriteRenderer sprend;
	
	public Sprite f1,f2,f3,f4;

	private Samus s;
	public float timer,musicTimer;
	private bool frozen,got;

	// Use this for initialization
	void Start () 
	{
	


		GetComponent<AudioSource>().playOnAwake = false;
		GetComponent<AudioSource>().clip = ac;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(got)
		{
			s.freezeCharacter();
			frozen = true;
			musicTimer += Time.deltaTime;
		}
		if(musicTimer >= maxMusicTimer)
		{
			s.unfreezeCharacter();
		FindObjectOfType<CameraFollow>().playNormalRoom();

			Destroy(this.gameObject);
		}
		// With frozen set the sprite timer stops, so the frame shown at pickup stays until
		// destruction.
		if(!frozen)
		{
			timer += Time.deltaTime;
		}
		
		if(timer <= .05f)
		{
			sprend.sprite = f1;
		}
		else if(timer > 0.05f && timer <= .1f)
		{
			sprend.sprite = f2;
		}
		else if(timer > .1f && timer <= .2f)
		{
			sprend.sprite = f3;
		}
		else if(timer > .2f && timer <= 0.25f)
		{
			sprend.sprite = f4;
		}
		else
		{
			timer = 0;
		}
	}
	void OnTriggerEnter(Collider other) {
		// The !got guard makes the grant and the clip fire once, so later contacts during the
		// freeze are ignored.
		if(other.tag == "Samus" && !got)
		{
			GameObject samus = GameObject.Find("Samus");
			GetComponent<AudioSource>().Play();
			s = samus.GetComponent<Samus>();
			got = true;
			s.getMissile();
		}
	}
}
