/*
 * On player contact, counts a coin in ControlTowerScript, calls updateCoin on the player and
 * destroys itself.
 */
using UnityEngine;

public class coinScript : MonoBehaviour {

	private void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.CompareTag ("Player")) {
			ControlTowerScript.controlTowerScript.coins++;
			Destroy (gameObject);
			col.GetComponent<Player_GetItem> ().updateCoin ();
		}
	}


}
