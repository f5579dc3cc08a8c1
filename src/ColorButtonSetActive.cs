/*
 * At start, turns on child objects of this transform as unlocks, based on the best height score
 * read from ControlTowerScript.
 */
using UnityEngine;

public class ColorButtonSetActive : MonoBehaviour {

	// Use this for initialization

	double bestScore;

	void Start () {
		
		// Truncates the best score to two decimals: 1234.567 becomes 123456 after the int cast,
		// then 1234.56.
		bestScore = ((int)(100*ControlTowerScript.controlTowerScript.heightScore_best))*(0.01);

		// Child 0 is always shown, and each threshold passed shows more; nothing is hidden here.
		// The transform needs children up to the highest index reached, or GetChild throws.
		transform.GetChild (0).gameObject.SetActive (true);

		if (bestScore > 200) {
			transform.GetChild (1).gameObject.SetActive (true);
		}
		if (bestScore > 500) {
			transform.GetChild (2).gameObject.SetActive (true);
		}
		if (bestScore > 1000) {
			transform.GetChild (2).gameObject.SetActive (true);
		}
		if (bestScore > 2000) {
			transform.GetChild (3).gameObject.SetActive (true);
		}
		if (bestScore > 5000) {
			transform.GetChild (4).gameObject.SetActive (true);
		}
		if (bestScore > 10000) {
			transform.GetChild (5).gameObject.SetActive (true);
		}
		if (bestScore > 10000) {
			transform.GetChild (5).gameObject.SetActive (true);
		}

		if (bestScore > 12000) {
			transform.GetChild (6).gameObject.SetActive (true);
		}
	}
}
