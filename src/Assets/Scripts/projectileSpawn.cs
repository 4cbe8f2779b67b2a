/*
 * While Fire is held, copies of Weapon are fired from here, throttled by nextFire: either one shot
 * along the player's rotation or a fan chosen by Split and spaced by Spread degrees.
 */
using UnityEngine;

public class projectileSpawn : MonoBehaviour {
    public GameObject   ProjectileParent;
    public GameObject   PlayerObject;
    public GameObject   Weapon;
    public float        FireRate;
    public int          Split;
    public int          Spread;
   
    private float       nextFire;

    
    void Update () {
        if(Input.GetButton ("Fire") && nextFire < Time.time){
            // The delay is 10/FireRate seconds, so a FireRate of 20 fires every 0.5 s.
            nextFire = Time.time + 10/FireRate;
            // SplitSpawn only fires for Split values 1, 2 or 4.
            if(Split == 0)
                Spawn();
            else
                SplitSpawn();
        }
    }
    
    public void Spawn(){
        Instantiate(Weapon, transform.position, PlayerObject.transform.rotation);
    } 
    
    public void SplitSpawn(){
        // temp is reset to the player rotation before each new offset is multiplied in.
        Quaternion temp = PlayerObject.transform.rotation;
        if (Split == 1){
        temp *= Quaternion.Euler(0,0,2*Spread);
        Instantiate(Weapon, transform.position, temp);
        temp = PlayerObject.transform.rotation;
        // 360-2*Spread equals -2*Spread about z; Spread 5 gives shots at +10 and 350 degrees.
        temp *= Quaternion.Euler(0,0,360-(2*Spread));
        Instantiate(Weapon, transform.position, temp);
        }
        // Split 2 fires three shots: the centre plus ±2*Spread.
        if (Split == 2){
        Instantiate(Weapon, transform.position, temp);
        temp *= Quaternion.Euler(0,0,2*Spread);
        Instantiate(Weapon, transform.position, temp);
        temp = PlayerObject.transform.rotation;
        temp *= Quaternion.Euler(0,0,360-(2*Spread));
        Instantiate(Weapon, transform.position, temp);
        }
        // Split 4 fires five shots: the centre, ±2*Spread and ±4*Spread.
        if (Split == 4){
        Instantiate(Weapon, transform.position, temp);
        temp *= Quaternion.Euler(0,0,2*Spread);
        Instantiate(Weapon, transform.position, temp);
        temp = PlayerObject.transform.rotation; 
        temp *= Quaternion.Euler(0,0,4*Spread);
        Instantiate(Weapon, transform.position, temp);
        temp = PlayerObject.transform.rotation;
        temp *= Quaternion.Euler(0,0,360-(2*Spread));
        Instantiate(Weapon, transform.position, temp);
        temp = PlayerObject.transform.rotation;
        temp *= Quaternion.Euler(0,0,360-(4*Spread));
        Instantiate(Weapon, transform.position, temp);
        }
    } 
}
