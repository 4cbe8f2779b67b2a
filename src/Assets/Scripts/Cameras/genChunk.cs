/*
 * On start, places four Chunk copies at the four diagonals 25 units from the player on x and y.
 */
using UnityEngine;

public class genChunk : MonoBehaviour {

	public GameObject Player;
	public GameObject Chunk;

	// Use this for initialization
	public virtual void Start () {

		chunkSpawn(1);
		chunkSpawn(2);
		chunkSpawn(3);
		chunkSpawn(4);

	}
	
	// Update is called once per frame
	public virtual void Update () {
		

	}

	public virtual void chunkSpawn(int direction)
	{

		Vector3 pos = Player.transform.position;

		// pos is a Vector3 copy, so offsetting it leaves the player in place; values other than 1
		// to 4 spawn nothing.
		if (direction == 1)
		{
			pos.x -= 25;
			pos.y -= 25;
			Instantiate(Chunk, pos, Quaternion.identity);
		}

		if (direction == 2)
		{
			pos.x -= 25;
			pos.y += 25;
			Instantiate(Chunk, pos, Quaternion.identity);
		}

		if (direction == 3)
		{
			pos.x += 25;
			pos.y -= 25;
			Instantiate(Chunk, pos, Quaternion.identity);
		}

		if (direction == 4)
		{
			pos.x += 25;
			pos.y += 25;
			Instantiate(Chunk, pos, Quaternion.identity);
		}

	}
}
