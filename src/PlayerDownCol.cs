/*
 * When this trigger touches an Obstacle, returns that object to the pool its ObjectBasicMove
 * refers to, and skips objects without that component.
 */
using UnityEngine;

public class PlayerDownCol : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter2D(Collider2D col) {

		if (col.gameObject.CompareTag ("Obstacle")) {
			if(col.gameObject.GetComponent<ObjectBasicMove> () != null){
				col.gameObject.GetComponent<ObjectBasicMove> ().pooling_class.PushToPool (col.gameObject);
			}Debug.Log ("collidedown");
		}
	}
}
