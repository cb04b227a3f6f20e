/*
 * A collectible that cycles four sprites. On Samus contact it plays its clip, grants the morph
 * ball and holds Samus frozen for maxMusicTimer seconds, then restores room music and destroys
 * itself.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour {

	public AudioClip ac;
	public float maxMusicTimer = 4.8f;


	private AudioSource audioSource;
	public SpriteRenderer sprend;

	public Sprite f1,f2,f3,f4;

	private Samus s;
	public float timer,musicTimer;
	private bool frozen,got;

	// Use this for initialization
	void Start () 
	{
	
		audioSource = GetComponent<AudioSource>();
		GetComponent<AudioSource>().playOnAwake = false;
		GetComponent<AudioSource>().clip = ac;

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Samus is frozen again every frame while the clip plays. The frozen flag also halts the
		// sprite timer, holding the current frame.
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
		if(!frozen)
		{
			timer += Time.deltaTime;
		}

		// The frame bands are f1 to 0.05 s, f2 to 0.1, f3 to 0.2 and f4 to 0.25. Past that the
		// timer wraps to 0 and f4 stays for that frame.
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
		if(other.tag == "Samus")
		{
			GameObject samus = GameObject.Find("Samus");
			GetComponent<AudioSource>().Play();
			s = samus.GetComponent<Samus>();
			got = true;
			s.GetMorphBall();
		}
	}
}
