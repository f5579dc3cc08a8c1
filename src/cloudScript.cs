/*
 * Declares a trigger handler that does nothing when something enters.
 */
using UnityEngine;

public class cloudScript : MonoBehaviour {

	private void OnTriggerEnter2D(Collider2D col) {
	}


}
