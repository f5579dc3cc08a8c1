/*
 * Shows popup alarm 1 only while ControlTowerScript's firstStart flag is false, then sets that
 * flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FirstStart : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}
	public void firstStartClass(){
		if (!ControlTowerScript.controlTowerScript.firstStart) {
			PopUpManager.instance.OpenAlarm (1);
		}
		ControlTowerScript.controlTowerScript.firstStart = true;
		
	}

}
