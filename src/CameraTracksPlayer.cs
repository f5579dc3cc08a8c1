/*
 * Moves the camera with the object tagged Player and keeps the offset measured at start. Vertical
 * following never stops. Horizontal following stops while the player's x lies outside minX to
 * maxX.
 */
using UnityEngine;

public class CameraTracksPlayer : MonoBehaviour {

	private Transform player;
	private float offsetX;
	private float offsetY;
	[SerializeField]
	private float maxX;
	[SerializeField]
	private float minX;
	/// <summary>
	/// Set at the end of each Update from the player's x but read earlier in the next Update, so a
	/// range change takes effect one frame later.
	/// </summary>
	private bool inRange;
	void Start () {
		inRange = true;
		GameObject playerObject = GameObject.FindGameObjectWithTag ("Player");
		if (playerObject == null) {
			Debug.LogError ("Couldn't find an object with tag 'Player'!");
			return;
		}
		player = playerObject.transform;
		// The offsets are fixed once here; if no Player exists, player stays null and Update
		// returns without moving anything.
		offsetX = transform.position.x - player.position.x;
		offsetY = transform.position.y - player.position.y;
	}


	void Update () {


		//minTracking과 max Tracking을 넘어가는 경우 Y축만 따라다니고
		//아직 범위 내에 있는 경우에는 x축과 y축을 모두 따라다니도록 한다.
		if(player != null){

			Vector3 temp = transform.position;

			if (inRange) {
				temp.x = player.position.x + offsetX;
				transform.position = temp;
				temp = transform.position;
			}

			temp.y = player.position.y + offsetY;
			transform.position = temp;
		}

		if (player == null) {
			return;
		}

		if(player.position.x<minX || player.position.x>maxX){
			inRange = false;
		}
		else {
			inRange = true;
		}
	}
}
