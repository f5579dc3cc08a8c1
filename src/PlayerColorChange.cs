/*
 * At start, colors the player sprite by the best height score held in ControlTowerScript.
 */
using UnityEngine;

public class PlayerColorChange : MonoBehaviour {

	// Use this for initialization

	double bestScore;
	[SerializeField]
	SpriteRenderer thisSprite;
	void Start () {

		// The checks run in rising order and each one that passes overwrites the color, so the
		// highest threshold passed wins: a best score of 2500 ends green.
		bestScore = ((int)(100*ControlTowerScript.controlTowerScript.heightScore_best))*0.01;
		if (bestScore <= 200) {
			thisSprite.color = Color.black;
		}
		if (bestScore > 200) {
			thisSprite.color = Color.red;
		}
		if (bestScore > 500) {
			thisSprite.color = new Color32 (255, 111, 0, 255);
		}
		if (bestScore > 1000) {
			thisSprite.color = new Color32 (119, 131, 222, 255);
		}
		if (bestScore > 2000) {
			thisSprite.color = new Color32 (26, 161, 0, 255);
		}
		if (bestScore > 5000) {
			thisSprite.color = new Color32 (0, 148, 161, 255);
		}
		if (bestScore > 10000) {
			thisSprite.color = new Color32 (0, 8, 161, 255);
		}
		if (bestScore > 20000) {
			thisSprite.color = new Color32 (231, 0, 167, 255);
		}
	}
}
