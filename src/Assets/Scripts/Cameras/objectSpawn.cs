/*
 * On start, scatters stars and then asteroids at random points within SpawnRange of this object on
 * x and y, at z 0, with a weighted size roll for each. Both loops count their rate field down past
 * zero, so later calls spawn nothing.
 */
using UnityEngine;

public class objectSpawn : MonoBehaviour {

	//How many objects to try to spawn, defines density
	public int StarSpawnRate = 500;
	public int AsteroidSpawnRate = 200;
	public float SpawnRange = 25f;

	public GameObject SmallStar;
	public GameObject MediumStar;
	public GameObject SmallAsteroid;
	public GameObject MediumAsteroid;
	public GameObject LargeAsteroid;

	public virtual void Start () {

		starSpawn();
		asteroidSpawn();


	}

	public virtual void starSpawn()
	{

		int s = 0;
		Vector3 spawnLoc = new Vector3(transform.position.x, transform.position.y, 0);

		// A rate of 500 gives 501 stars, since the loop also runs when the count is zero.
		while (0 <= StarSpawnRate)
		{
			// The integer Range excludes 10, so s is 0 to 9 and 8 in 10 stars are small, 2 in 10
			// medium.
			s = Random.Range(0, 10);
			spawnLoc = new Vector3(transform.position.x, transform.position.y, 0);
		
			spawnLoc.x += Random.Range(-SpawnRange, SpawnRange);
			spawnLoc.y += Random.Range(-SpawnRange, SpawnRange);

			if (s <= 7)
			{
				Instantiate(SmallStar, spawnLoc, Quaternion.identity);
				StarSpawnRate--;
			}
			else 
			{
				Instantiate(MediumStar, spawnLoc, Quaternion.identity);
				StarSpawnRate--;
			}

			spawnLoc = new Vector3(transform.position.x, transform.position.y, 0);
		
		}

	}

	public virtual void asteroidSpawn()
	{

		int s = 0;
		Vector3 spawnLoc = new Vector3(transform.position.x, transform.position.y, 0);

		while (0 <= AsteroidSpawnRate)
		{
			// The count drops here and again in whichever branch runs, so each pass takes two and
			// a rate of 200 gives 101 asteroids.
			AsteroidSpawnRate--;
			// s is 1 to 19: 1 to 12 gives a small asteroid, 13 to 15 medium and 16 to 19 large.
			s = Random.Range(1, 20);
			
			spawnLoc.x += Random.Range(-SpawnRange, SpawnRange);
			spawnLoc.y += Random.Range(-SpawnRange, SpawnRange);


			if (s <= 12)
			{
				Instantiate(SmallAsteroid, spawnLoc, Quaternion.identity);
				AsteroidSpawnRate--;
			}
			else if (s > 12 && s < 16)
			{
				Instantiate(MediumAsteroid, spawnLoc, Quaternion.identity);
				AsteroidSpawnRate--;
			}
			else if (s >= 16)
			{
				Instantiate(LargeAsteroid, spawnLoc, Quaternion.identity);
				AsteroidSpawnRate--;
			}

			spawnLoc = new Vector3(transform.position.x, transform.position.y, 0);

		}

	}
}
