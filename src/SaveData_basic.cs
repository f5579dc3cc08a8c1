/*
 * Plain serializable record that ControlTower_basic writes and reads as JSON.
 */
using UnityEngine;

[System.Serializable]
public class SaveData_basic  {

	public float heightScore;
	public float heightScore_best;

	public int moveScene;

}
