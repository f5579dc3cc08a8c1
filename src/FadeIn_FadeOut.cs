/*
 * Fades the SpriteRenderer's alpha up or down by FadeFactor's alpha every 0.05 seconds until it is
 * fully opaque or fully transparent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeIn_FadeOut : MonoBehaviour {

	int k;
	[SerializeField]
	private Color32 FadeFactor = new Color32(0,0,0,10);
	// Use this for initialization
	void Start () {
		
	}

	public void FadeIn(){
		StartCoroutine (FadeInCorout ());
	}
	public void FadeOut(){
		StartCoroutine (FadeOutCorout ());
	}
	IEnumerator FadeInCorout(){
		while (GetComponent<SpriteRenderer> ().color.a < 1) {
			k++;
			// The default Color32 alpha of 10 converts to about 0.04, so a full fade from 0 takes
			// 26 steps, or about 1.3 seconds.
			GetComponent<SpriteRenderer> ().color += new Color32 (0, 0, 0, FadeFactor.a);


			yield return new WaitForSeconds (0.05f);
		}
	}


	IEnumerator FadeOutCorout(){

		while (GetComponent<SpriteRenderer> ().color.a > 0) {
			k++;
			GetComponent<SpriteRenderer> ().color -= new Color32 (0, 0, 0, FadeFactor.a);

			yield return new WaitForSeconds (0.05f);
		}
	}
}
