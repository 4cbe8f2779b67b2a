/*
 * When something tagged Projectile or Player enters an asteroid's trigger, breaks the asteroid
 * into debris and dust and destroys both it and the intruder; a hit by the object named playerShip
 * also sets off a ship explosion. The intruder's transform is stored in direction first, because
 * the spread branches and DustSpawn aim pieces along its z rotation. Each asteroid size spawns its
 * own pieces in a full circle plus smaller pieces fanned around the intruder's heading. Each piece
 * gets a z rotation here because particleMovement pushes it along its own up direction.
 */
using UnityEngine;

public class particleDestroy : MonoBehaviour {

	public GameObject smallAsteroid;
	public GameObject mediumAsteroid;
	public GameObject particleDust;

	//Asteroid Destruction Particles
	public GameObject smallParticle1;
	public GameObject smallParticle2;
	public GameObject smallParticle3;

	public GameObject particle1;
	public GameObject particle2;
	public GameObject particle3;

	public GameObject largeParticle1;
	public GameObject largeParticle2;
	public GameObject largeParticle3;

	//Ship Destruction Particles
	public GameObject shipDust;

	public GameObject smallShipParticle1;
	public GameObject smallShipParticle2;
	public GameObject smallShipParticle3;

	public GameObject shipParticle1;
	public GameObject shipParticle2;
	public GameObject shipParticle3;

	public GameObject largeShipParticle1;
	public GameObject largeShipParticle2;
	public GameObject largeShipParticle3;

	public Random rand;

	public Transform direction;

	public int spawn;

	private int smallParticleCount;
	private int mediumParticleCount;
	private int largeParticleCount;
	
	public virtual void OnTriggerEnter2D(Collider2D temp)
	{
        // Set before the tag check, so direction always holds the latest thing to touch this
        // object.
        direction = temp.transform;
		if (temp.gameObject.tag == "Projectile" || temp.gameObject.tag == "Player")
		{
			// Size is read from the clone name, so only spawned copies of these prefabs break
			// apart.
			if (gameObject.name == "smallAsteroid(Clone)") 
			{
				SmallDestruction(0);
				Destroy(gameObject);
			}
			
			if (gameObject.name == "mediumAsteroid(Clone)") {
				MediumDestruction(0);
				SmallDestruction(7);
				Destroy(gameObject);
			}
			
			// A large asteroid gives large pieces all round, medium ones within 12 degrees of the
			// intruder's heading and small ones within 16.
			if (gameObject.name == "largeAsteroid(Clone)") 
			{
				LargeDestruction(0);
				MediumDestruction(12);
				SmallDestruction(16);
				Destroy(gameObject);
			}


			if (temp.gameObject.name == "playerShip")
				PlayerDestruction();

			

			// The intruder is destroyed once its tag matches, whether or not this object's name
			// matched an asteroid.
			Destroy(temp.gameObject);
		}
	}

	/// <summary>
	/// A spread of 0 scatters pieces at any angle from 0 to 360 degrees. Any other value aims them
	/// at the intruder's z rotation plus an integer offset from -spread up to spread - 1, so 7
	/// gives -7 to 6.
	/// </summary>
	public virtual void SmallDestruction(int spread)
	{
		int d = 0;

		// Range(1, 8) gives 1 to 7, and the loop runs once more than that, so 2 to 8 pieces.
		smallParticleCount = Random.Range(1, 8);

		if (spread == 0)
		{
			while (smallParticleCount >= 0)
			{
				d = (int)Random.Range(1.0f, 3.0f);
				smallParticleCount--;
				if (d < 1)
					Instantiate(smallParticle1, transform.position, Quaternion.Euler(0, 0, Random.Range(0, 360)));
				if ( d >= 1 && d < 2)
					Instantiate(smallParticle2, transform.position, Quaternion.Euler(0, 0, Random.Range(0, 360)));
				if (d >= 2)
					Instantiate(smallParticle3, transform.position, Quaternion.Euler(0, 0, Random.Range(0, 360)));
			}
		}
		else
		{
			while (smallParticleCount >= 0)
			{
				d = (int)Random.Range(1.0f, 3.0f);
				smallParticleCount--;
				if (d < 1)
					Instantiate(smallParticle1, transform.position, Quaternion.Euler(0, 0, direction.rotation.eulerAngles.z + Random.Range(-spread, spread)));
				if ( d >= 1 && d < 2)
					Instantiate(smallParticle2, transform.position, Quaternion.Euler(0, 0, direction.rotation.eulerAngles.z + Random.Range(-spread, spread)));
				if (d >= 2)
					Instantiate(smallParticle3, transform.position, Quaternion.Euler(0, 0, direction.rotation.eulerAngles.z + Random.Range(-spread, spread)));
			}
		}

			// Adds 51 dust particles, since DustSpawn also makes one extra pass.
			DustSpawn(50);
	}

	public virtual void MediumDestruction(int spread)
	{
		int d = 0;

		// 1 to 5, so 2 to 6 medium pieces.
		mediumParticleCount = Random.Range(1, 6);

		if (spread == 0)
		{
			while (mediumParticleCount >= 0)
			{
				d = (int)Random.Range(1.0f, 3.0f);
				mediumParticleCount--;
				if (d < 1)
					Instantiate(particle1, transform.position, Quaternion.Euler(0, 0, Random.Range(0, 360)));
				if ( d >= 1 && d < 2)
					Instantiate(particle2, transform.position, Quaternion.Euler(0, 0, Random.Range(0, 360)));
				if (d >= 2)
					Instantiate(particle3, transform.position, Quaternion.Euler(0, 0, Random.Range(0, 360)));
			}
		}
		else
		{
			while (mediumParticleCount >= 0)
			{
				d = (int)Random.Range(1.0f, 3.0f);
				mediumParticleCount--;
				if (d < 1)
					Instantiate(particle1, transform.position, Quaternion.Euler(0, 0, direction.rotation.eulerAngles.z + Random.Range(-spread, spread)));
				if ( d >= 1 && d < 2)
					Instantiate(particle2, transform.position, Quaternion.Euler(0, 0, direction.rotation.eulerAngles.z + Random.Range(-spread, spread)));
				if (d >= 2)
					Instantiate(particle3, transform.position, Quaternion.Euler(0, 0, direction.rotation.eulerAngles.z + Random.Range(-spread, spread)));
			}
		}

		DustSpawn(75);
	}

	public virtual void LargeDestruction(int spread)
	{
		int d = 0;

		// 1 or 2, so 2 or 3 large pieces. With its medium and small calls and their dust, a large
		// asteroid emits 101 + 76 + 51 = 228 dust particles.
		largeParticleCount = Random.Range(1, 3);

		if (spread == 0)
		{
			while (largeParticleCount >= 0)
			{

				d = (int)Random.Range(1.0f, 3.0f);
				largeParticleCount--;
				if (d < 1)
					Instantiate(largeParticle1, transform.position, Quaternion.Euler(0, 0, Random.Range(0, 360)));
				if ( d >= 1 && d < 2)
					Instantiate(largeParticle2, transform.position, Quaternion.Euler(0, 0, Random.Range(0, 360)));
				if (d >= 2)
					Instantiate(largeParticle3, transform.position, Quaternion.Euler(0, 0, Random.Range(0, 360)));
			}
		}
		else 
		{
			while (largeParticleCount >= 0)
			{

				d = (int)Random.Range(1.0f, 3.0f);
				largeParticleCount--;
				if (d < 1)
					Instantiate(largeParticle1, transform.position, Quaternion.Euler(0, 0, direction.rotation.eulerAngles.z + Random.Range(-spread, spread)));
				if ( d >= 1 && d < 2)
					Instantiate(largeParticle2, transform.position, Quaternion.Euler(0, 0, direction.rotation.eulerAngles.z + Random.Range(-spread, spread)));
				if (d >= 2)
					Instantiate(largeParticle3, transform.position, Quaternion.Euler(0, 0, direction.rotation.eulerAngles.z + Random.Range(-spread, spread)));
			}
		}

		DustSpawn(100);
	}

	public virtual void PlayerDestruction()
	{
		int d = 0;

		// 100 to 299, and the loop makes one more pass than that.
		int count = Random.Range(100, 300);

		while (count >= 0)
		{
			count--;
			// d is 1 to 9: 1 to 5 picks a small piece, 6 to 8 a medium one and 9 a large one, so
			// the odds are 5, 3 and 1 in 9.
			d = Random.Range(1, 10);

			if (d <= 5)
			{
				d = (int)Random.Range(1.0f, 3.0f);
				if (d < 1)
					Instantiate(smallShipParticle1, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if ( d >= 1 && d < 2)
					Instantiate(smallShipParticle2, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if (d >= 2)
					Instantiate(smallShipParticle3, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
			}
			else if (d > 5 && d < 9)
			{
				// 0, 1 or 2 with equal odds, one for each of the three prefabs.
				d = Random.Range(0, 3);
				if (d < 1)
					Instantiate(shipParticle1, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if ( d >= 1 && d < 2)
					Instantiate(shipParticle2, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if (d >= 2)
					Instantiate(shipParticle3, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
			}
			else if (d >= 9)
			{
				d = Random.Range(0, 3);
				if (d < 1)
					Instantiate(largeShipParticle1, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if ( d >= 1 && d < 2)
					Instantiate(largeShipParticle2, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if (d >= 2)
					Instantiate(largeShipParticle3, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
			}

		}

		// Counts from 200 down to 0, so 201 dust particles.
		for (int i = 200; i >= 0; i--)
		{
			Instantiate(shipDust, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
		}

		Debug.Log("Hit!");

	}

	public virtual void DustSpawn(int dustCount)
	{
		int d = 0;

		// Counts down before rolling, so the angle offset narrows each pass. With 50, the first
		// dust lands within -49 to 48 degrees of the intruder's heading, and later ones land ever
		// closer to it.
		while(dustCount >= 0)
		{
			dustCount--;
			// d of 3 to 5 adds the offset and 0 to 2 subtracts it, an even split.
			d = Random.Range(0, 6);

			if (d >= 3)
				Instantiate(particleDust, transform.position, Quaternion.Euler(0, 0, direction.rotation.eulerAngles.z + Random.Range(-dustCount, dustCount)));
			if (d < 3)
				Instantiate(particleDust, transform.position, Quaternion.Euler(0, 0, direction.rotation.eulerAngles.z - Random.Range(-dustCount, dustCount)));
		}

	}
}
