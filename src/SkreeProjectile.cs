/*
 * A projectile that moves by Velocity each frame and deals 5 damage to Samus on contact when the
 * i-frame check passes. It removes itself after MaxTimedLife seconds unless isDestructible is off.
 */
using UnityEngine;

public class SkreeProjectile : MonoBehaviour {

	public float MaxTimedLife = 10f;
	public float timedLife;
	public Vector3 Velocity;
	public int damage;

	public bool isDestructible = true;
	
	void Start () 
	{
	}
	
	void Update ()
	{
		timedLife += Time.deltaTime;
		if(timedLife > MaxTimedLife && isDestructible) {
			Destroy(this.gameObject);
		}
		transform.position += Velocity;
	}
	
	public void moveOffScreen() {
		transform.position = new Vector3 (0, 0, 0);
	}

	private void OnTriggerEnter(Collider other) {
		if(other.tag == "Samus") {
			GameObject go = other.gameObject;
			Samus s = go.GetComponentInParent<Samus>();
			if(s.currentIFrames >= s.iFrames) {
				s.takeDamage(5, transform.position);
			}
		}
	}
}
