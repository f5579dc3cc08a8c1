/*
 * On player contact, counts a meat in ControlTowerScript, calls updateMeat on the player and
 * destroys itself.
 */
using UnityEngine;

public class meatScript : MonoBehaviour {
	
	private void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.CompareTag ("Player")) {
			ControlTowerScript.controlTowerScript.meat++;
			Destroy (gameObject);
			col.GetComponent<Player_GetItem> ().updateMeat ();
		}
	}


}
