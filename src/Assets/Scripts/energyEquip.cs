using UnityEngine;

public class energyEquip : MonoBehaviour {
	
	private GameObject storage1;
	private GameObject equipSlot;
	public int equipped;
	
	void Start () {
		storage1 = GameObject.Find("storage1");
		equipSlot = GameObject.Find("energyEquip");
	}
	
	void OnMouseDown () {
		
		// equipped is 0 while the item sits in storage and 1 while it is in the active slot.
		if (equipped == 0){
			// If the item is in the Storage1 slot, move it to the active slot
			if (transform.position.x == storage1.transform.position.x){
				// Only x and y come from the slot, so the item keeps its own z depth.
				transform.position = new Vector3(equipSlot.transform.position.x, transform.position.y, transform.position.z);
				transform.position = new Vector3(transform.position.x, equipSlot.transform.position.y, transform.position.z);
				equipped = 1;
			}
			
		} else if (equipped == 1){
			// If the item is in the active slot, move it back to the storage slot
			if (transform.position == equipSlot.transform.position){
				transform.position = new Vector3(storage1.transform.position.x, transform.position.y, transform.position.z);
				transform.position = new Vector3(transform.position.x, storage1.transform.position.y, transform.position.z);
				equipped = 0;
			}
		}
	}
	
}
