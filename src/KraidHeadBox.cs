/*
 * Passes player shots that hit Kraid's head on to Kraid: missiles cost 10 hp only while headHP is
 * below zero, any other shot costs 1, and every shot is moved off screen.
 */
using UnityEngine;

public class KraidHeadBox : MonoBehaviour {

	
	public AudioSource audiosource;
	public AudioClip Ac;
	public AudioClip clink;
	public AudioClip hurt;

	void Start(){
		audiosource = GetComponent<AudioSource>();
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag == "SamusPewPew" ){
			Kraid kraid = FindObjectOfType<Kraid>();
			if(other.name == "Missile(Clone)"){
				if(kraid.headHP < 0){
					kraid.hp -= 10;
					audiosource.PlayOneShot(Ac);
					audiosource.PlayOneShot(Ac);
					audiosource.PlayOneShot(Ac);
					kraid.damageTakenThisAnimation += 1;
				} 

			} else {
				audiosource.PlayOneShot(hurt);
				kraid.hp -= 1;
			}
			other.GetComponentInParent<Projectile>().moveOffScreen();
		}
	}
}
