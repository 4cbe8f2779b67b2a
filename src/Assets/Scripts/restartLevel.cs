/*
 * Reloads the mainLevel scene on every frame the Restart button is held.
 */
using UnityEngine;

public class restartLevel : MonoBehaviour {
	
	void Update () {
		
		if (Input.GetButton("Restart")){
			Application.LoadLevel("mainLevel");
		}
	}
}
