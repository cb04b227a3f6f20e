using UnityEngine;

public class Lava : MonoBehaviour
{
		public int damage = 1;
		public float DamageCounter;
		public bool samusisinlava;
		AudioSource audiosource;
		// Use this for initialization
		void Start ()
		{
				audiosource = GetComponent<AudioSource> ();
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (samusisinlava) {
						DamageCounter += Time.deltaTime;
				} else {
						DamageCounter = 0;
				}
		}

		void OnTriggerStay (Collider other)
		{
				if (other.tag == "Samus") {
						samusisinlava = true;
						// A tick fires once contact passes 0.2 s, then the count restarts; at 1
						// damage per tick that is about 5 per second.
						if (DamageCounter > .2) {
								FindObjectOfType<Samus> ().health -= damage;
								FindObjectOfType<Samus> ().rechargeHealth (0);
								DamageCounter = 0;
								audiosource.Play ();
						}
				}
		}

		/// <summary>
		/// Any collider leaving, not only Samus, stops the sound, clears the flag and restarts the
		/// count.
		/// </summary>
		void OnTriggerExit (Collider other)
		{
				samusisinlava = false;
				audiosource.Stop ();
				DamageCounter = 0;
		}
}
