/*
 * Turns the collider back on for any Obstacle entering this trigger.
 */
using UnityEngine;

public class PlayerUpCol : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter2D(Collider2D col) {

		if (col.gameObject.CompareTag ("Obstacle")) {
			col.GetComponent<Collider2D> ().enabled = true;

		}
	}

}
