/*
 * Keeps this object at its own x while copying the assigned player's y every 0.3 seconds, so it
 * follows in steps.
 */
using UnityEngine;
using System.Collections;

public class SidePosition : MonoBehaviour {

	// Use this for initialization
	[SerializeField]
	private Transform PlayerTransform;
	void Start () {
		StartCoroutine (thisYpos ());
	}
	IEnumerator thisYpos(){

		while (true) {

			transform.position = new Vector3(transform.position.x, PlayerTransform.position.y);

			yield return new WaitForSeconds (0.3f);

		}

	}



}
