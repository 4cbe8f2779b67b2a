/*
 * Moves a projectile along its local up axis each frame, destroys it Life seconds after Start, and
 * bursts dust and particles on entering a Destructible trigger.
 */
using UnityEngine;

public class projectileMovement : MonoBehaviour {
	
	public GameObject PlayerObject;
	public GameObject Collision;
	public Rigidbody2D TempRB;
	public GameObject weaponDust;
	public GameObject weaponParticle;
	
	public int Speed = 2;
	public int Life = 1;
	
	private int Initiate = 1;
	
	void Start () {
		// A Life of zero or less leaves the projectile alive.
		if(Life > 0)
			Destroy(this.gameObject , Life );
	}
	
	void Update(){
		if (Initiate == 1){
			Initiate = 0;
		}
		// The speed is Player.Speed plus this Speed, scaled by frame time.
		transform.Translate(Vector3.up * (Player.Speed + Speed)  * Time.deltaTime);
	}
	
	//Function for collision detection of the projectile
	void OnTriggerEnter2D (Collider2D temp){
		// Looping while the count is >= 0 spawns 51 dust and 11 particle objects per hit.
		int t = 50;
		int j = 10;
		if(temp.gameObject.tag == "Destructible"){
			while(t >=0){
			t = t-1;
			// Dust keeps the projectile's heading within ±25 degrees.
			Instantiate(weaponDust, transform.position, Quaternion.Euler(0,0,transform.rotation.eulerAngles.z + Random.Range(-25f,25f)));
			}
			
			while(j>=0){
				j = j-1;
				Instantiate(weaponParticle, transform.position, Quaternion.Euler(0,0,Random.Range(0f,360f)));
			}
		}
	}
}
