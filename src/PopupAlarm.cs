/*
 * Each time the object is enabled, it shrinks to 0.1 scale and grows by 0.2 per axis every 0.02
 * seconds until its x scale reaches the x scale it had when Awake ran.
 */
using UnityEngine;
using System.Collections;

public class PopupAlarm : MonoBehaviour {

    //Standard x scale size
    float standardX;
    //Increase value
    [SerializeField]
    float factor;
    

    // Use this for initialization
    void Awake () {

        // This is read in Awake, before OnEnable sets the scale to 0.1.
        standardX = transform.localScale.x;

	}
	
    //Active
    void OnEnable(){

        transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        StartCoroutine("biggerbig");
    }

    IEnumerator biggerbig(){
        // With a standard x scale of 1, the steps go 0.1, 0.3, 0.5, 0.7, 0.9, 1.1, so growth stops
        // at 1.1.
        while(transform.localScale.x < standardX){
            transform.localScale+=new Vector3(0.2f,0.2f,0.2f);
            yield return new WaitForSeconds(0.02f);
        }
    }

    //Update
    void Update () {
	
	}
}
