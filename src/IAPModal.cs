/*
 * Passes the no-ads button press to IAPManager.Instance. It also holds coroutines that grow this
 * object's scale by 0.1 per step to about 1.1, then shrink it back to 1.
 */
using UnityEngine;
using System.Collections;

public class IAPModal : MonoBehaviour {
	private GameObject ControlTower;

	// Use this for initialization
	void Start () {
		ControlTower = ControlTowerScript.controlTowerScript.gameObject;



	}

	public void PRODUCT_BUY_NOADS(){

		IAPManager.Instance.BuyNoAds ();

	}

	IEnumerator starterPackBought(){




		yield return new WaitForSeconds (0.3f);


	}

	IEnumerator BeSmall(){

		// Each step starts a fresh coroutine instead of looping, and the short wait still takes at
		// least one frame per step.
		yield return new WaitForSeconds (0.001f);
		transform.localScale -= new Vector3 (1, 1, 1) * 0.1f;
		if(transform.localScale.x>1){
			StartCoroutine (BeSmall ());

		}
		else{
			// Snaps the scale to exactly 1 so repeated pulses do not drift.
			transform.localScale = new Vector3 (1, 1, 1) ;

			StopCoroutine (BeBig ());
			StopCoroutine (BeSmall ());
		}
	}

	IEnumerator BeBig(){

		yield return new WaitForSeconds (0.001f);
		transform.localScale += new Vector3 (1, 1, 1) * 0.1f;
		if(transform.localScale.x<1.1){
			StartCoroutine (BeBig ());

		}
		else{
			StartCoroutine (BeSmall ());
		}
	}}
