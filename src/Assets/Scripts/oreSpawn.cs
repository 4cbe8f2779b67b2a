/*
 * When a Projectile-tagged collider enters this trigger, one ore prefab is chosen by a weighted
 * random roll and spawned here at a random angle about z.
 */
using UnityEngine;

public class oreSpawn : MonoBehaviour {
	public GameObject copperOre;
	public GameObject silverOre;
	public GameObject goldOre;
	public GameObject diamondOre;
	public GameObject uraniumOre;
	public GameObject siliconOre;
	public GameObject crystalOre;
	public GameObject magnesiumOre;
	public GameObject fluoriteOre;
	
	void OnTriggerEnter2D(Collider2D temp){
		if (temp.gameObject.tag == "Projectile"){
			// The float roll lies in 1 to 100 and the bands below are contiguous, so exactly one
			// ore spawns: copper covers 1 to 40 (about 39 of the 99-wide range), silver 40 to 60,
			// gold 60 to 72, and fluorite only 99 to 100.
			float rand = Random.Range(1f,100f);
			
			if(rand <= 40){
				// A random z angle gives each spawned ore its own facing.
				Instantiate(copperOre, transform.position, Quaternion.Euler(0,0,Random.Range(0f,360f)));
			}
			
			if(rand <= 60 && rand > 40){
				Instantiate(silverOre, transform.position, Quaternion.Euler(0,0,Random.Range(0f,360f)));
			}
			
			if(rand <= 72 && rand > 60){
				Instantiate(goldOre, transform.position, Quaternion.Euler(0,0,Random.Range(0f,360f)));
			}
			
			if(rand <= 81 && rand > 72){
				Instantiate(diamondOre, transform.position, Quaternion.Euler(0,0,Random.Range(0f,360f)));
			}
			
			if(rand <= 89 && rand > 81){
				Instantiate(uraniumOre, transform.position, Quaternion.Euler(0,0,Random.Range(0f,360f)));
			}
			
			if(rand <= 94 && rand > 89){
				Instantiate(siliconOre, transform.position, Quaternion.Euler(0,0,Random.Range(0f,360f)));
			}
			
			if(rand <= 97 && rand > 94){
				Instantiate(crystalOre, transform.position, Quaternion.Euler(0,0,Random.Range(0f,360f)));
			}
			
			if(rand <= 99 && rand > 97){
				Instantiate(magnesiumOre, transform.position, Quaternion.Euler(0,0,Random.Range(0f,360f)));
			}
			
			if(rand <= 100 && rand > 99){
				Instantiate(fluoriteOre, transform.position, Quaternion.Euler(0,0,Random.Range(0f,360f)));
			}
		}
	}
}
