using UnityEngine;

public class KraidHeadBox : MonoBehaviour {

	
	public AudioSource audiosource;
	public AudioClip Ac;
	public AudioClip clink;
	public AudioClip hurt;

	void Start(){
		audiosource = GetComponent<AudioSource>();
	}
	
	/// <summary>
	/// Missiles hurt the boss only while headHP is negative, but they are destroyed either way.
	/// Every other player shot does 1 damage.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.tag == "SamusPewPew" ){
			Kraid kreyed = FindObjectOfType<Kraid>();
			if(other.name == "Missile(Clone)"){
				if(kreyed.headHP < 0){
					kreyed.hp -= 10;
					audiosource.PlayOneShot(Ac);
					audiosource.PlayOneShot(Ac);
					audiosource.PlayOneShot(Ac);
					kreyed.damageTakenThisAnimation += 1;
				} 

			} else {
				audiosource.PlayOneShot(hurt);
				kreyed.hp -= 1;
			}
			other.GetComponentInParent<Projectile>().moveOffScreen();
		}
	}
}
