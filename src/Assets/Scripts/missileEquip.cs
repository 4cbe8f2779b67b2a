/*
 * Each click swaps a missile item between the storage2 slot and the missileEquip slot, with
 * equipped tracking the side (0 stored, 1 equipped). Start must find both slots by name before the
 * first click.
 */
using UnityEngine;

public class missileEquip : MonoBehaviour {
	
	GameObject equipSlot;
	GameObject storage2;
	public int equipped;
	
	void Start () {
		storage2 = GameObject.Find("storage2");
		equipSlot = GameObject.Find("missileEquip");
	}
	
	void OnMouseDown () {
		
		if (equipped == 0){
			
			// Only x and y come from the slot, one axis per write; the item keeps its own z.
			transform.position = new Vector3(equipSlot.transform.position.x, transform.position.y, transform.position.z);
			transform.position = new Vector3(transform.position.x, equipSlot.transform.position.y, transform.position.z);
			equipped = 1;
			
		} else if (equipped == 1){
			// If the item is in the active slot, move it back to the storage slot
			if (transform.position == equipSlot.transform.position){
				transform.position = new Vector3(storage2.transform.position.x, transform.position.y, transform.position.z);
				transform.position = new Vector3(transform.position.x, storage2.transform.position.y, transform.position.z);
				equipped = 0;
			}
		}
	}
}
