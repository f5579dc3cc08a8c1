/*
 * Tracks a daily share allowance in PlayerPrefs and offers two ways to share through GeneralShare.
 * Start compares today's month and day with the stored day. If they match, it shows the shares
 * left out of 5. If not, it stores the new day, resets the count to zero and saves. One path
 * shares a text; the other captures the screen to PNG, writes it to a gallery folder and to the
 * persistent data path, asks Android's media scanner to index it, then shares the persistent copy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using UnityEngine.UI;

public class share_limit : MonoBehaviour {

	public Text text1;
	string today_Date;
	string today_saved;
	int share_number;
	GeneralShare generalShare;

	// Use this for initialization
	void Start () {
		generalShare = new GeneralShare ();

		// Only month and day are kept, so the same date in a different year counts as the same
		// day.
		today_Date = System.DateTime.Now.ToString ("MM/dd");

		today_saved = PlayerPrefs.GetString ("today");

		// Defaults to 0 when the key has never been written.
		share_number = PlayerPrefs.GetInt ("share_number", 0);
		if (today_Date == today_saved) {
			text1.text = "Share : " + (5 - share_number) + "times";
		} else {
			PlayerPrefs.SetString ("today", System.DateTime.Now.ToString ("MM/dd"));
			PlayerPrefs.SetInt ("share_number", 0);
			PlayerPrefs.Save ();
			share_number = 0;
			text1.text = "Share : " + (5 - share_number) + "번";
			today_saved = PlayerPrefs.GetString ("today");
		}




	}



	public void capture_and_share(){
		StartCoroutine (ScreenShot_and_save());
	}

	public void share_button_onclick(){
		generalShare.shareText (" Dogfly! Escape!!",
			"https://play.google.com/store/apps/details?id=com.example.DogFlyBeta");

	}


	IEnumerator ScreenShot_and_save(){

		// ReadPixels must run after rendering has finished, which WaitForEndOfFrame ensures.
		yield return new WaitForEndOfFrame ();

		// Only hours, minutes and seconds are used, so two captures in the same second write to
		// the same file name.
		string date = System.DateTime.Now.ToString ("HH mm ss");
		string myFilename = "TapTapDino"+date+".png";
		string myFolderLocation = "/storage/emulated/0/DCIM/TapTapDino/";
		string myScreenshotLocation = myFolderLocation + myFilename;
		string myDefaultLocation = Application.persistentDataPath + "/share.png";
		if (!Directory.Exists(myFolderLocation))
			Directory.CreateDirectory(myFolderLocation);
		// The texture matches the screen size so ReadPixels copies the whole frame; it is
		// destroyed right after encoding to free its memory.
		Texture2D tex = new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24,true);
		tex.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0,true);
		tex.Apply();
		byte[] captureScreenShot = tex.EncodeToPNG();
		DestroyImmediate(tex);
		File.WriteAllBytes(myScreenshotLocation, captureScreenShot);
		// This fixed-name copy is the one that gets shared, and each capture replaces it.
		File.WriteAllBytes (myDefaultLocation, captureScreenShot);

		AndroidJavaClass classPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject objActivity = classPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		//--------------------------------------------------------------------------------------
		AndroidJavaClass classUri = new AndroidJavaClass("android.net.Uri");
		// The media scanner broadcast makes the new gallery file visible to other apps.
		AndroidJavaObject objIntent = new AndroidJavaObject("android.content.Intent",
			"android.intent.action.MEDIA_SCANNER_SCAN_FILE",
			classUri.CallStatic<AndroidJavaObject>("parse", "file://" + myScreenshotLocation));
		objActivity.Call("sendBroadcast", objIntent);
		//-------------------------------------------------------------------------------------- 
		yield return new WaitForSecondsRealtime (0.3f);  
		// Runs after a 0.3 second real-time pause, which Time.timeScale does not affect.
		generalShare.ShareAndroidsavedImage (myDefaultLocation,"Tap Tap Dino : Legend Dinos!",
			"https://play.google.com/store/apps/details?id=com.example.TapTapDino");


	}


}
