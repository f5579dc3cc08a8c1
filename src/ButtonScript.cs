/*
 * Loads the OnGame scene when a UI button calls GoOnGame; Start and Update are empty.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {


	void Start () {
		
	}
	
	void Update () {
	
	}

	public void GoOnGame(){
		


		Application.LoadLevel ("OnGame");
	}
}
