/*
 * On start, pushes the object along its own up direction and spins it, with ranges chosen by tag,
 * then schedules asteroid, ship and weapon debris for removal; ore is pushed but not scheduled.
 */
using UnityEngine;


public class particleMovement : MonoBehaviour {

	

	public Rigidbody2D RB;

	//Movement
	public virtual void Start () {

		int destroyDelay = 0;

		if (tag == "asteroidParticle") {
			RB.AddForce (transform.up * Random.Range (20f, 40f));
			RB.AddTorque (Random.Range (-200f, 200f));
			// The cast truncates, so a roll from 2 to 5 gives a delay of 2, 3 or 4 seconds, and 5
			// only at the exact top.
			destroyDelay = (int)Random.Range (2f, 5f);
		}
	
		if (tag == "shipParticle") {
			RB.AddForce (transform.up * Random.Range (30f, 60f));
			RB.AddTorque (Random.Range (-50f, 50f));
			destroyDelay = (int)Random.Range (1f, 5f);
		}
	
		if (tag == "weaponParticle") {
			RB.AddForce (transform.up * Random.Range (10f, 50f));
			RB.AddTorque (Random.Range (-300f, 300f));
			destroyDelay = (int)Random.Range (1f, 3f);
		}

		if (tag == "Ore")
		{
			RB.AddForce(transform.up*Random.Range(5f, 20f));
			RB.AddTorque(Random.Range(-3f,3f));

		}

		// Ore and any other tag leave the delay at 0, so nothing is scheduled and the object
		// stays.
		if (destroyDelay > 0)
			Destroy (gameObject, destroyDelay);

	}
	
	 public virtual void Update () {

	}
}
