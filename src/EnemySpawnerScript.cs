/*
 * Spawns rows of pooled enemies, plus occasional clouds and coins, near this object's position as
 * the player climbs. Start builds a pool of 50 enemy copies and begins spawning only when
 * ControlTowerScript reports scene number 2. startSpawn spawns one row at once. A coroutine then
 * checks the player's height every second and spawns another row each time the player passes the
 * next threshold, which rises by 7 after each row.
 */
using UnityEngine;
using System.Collections;

using RonnieJ.ObjectPool;

public class EnemySpawnerScript : MonoBehaviour {

	[SerializeField]
	public PooledObject pooling_class;

	//적
	[SerializeField]
	private GameObject Enemy;
	[SerializeField]
	private int numberOfEnemyOneline;

	//아이템
	[SerializeField]
	private GameObject Meat;


	//구름
	[SerializeField]
	private GameObject[] Cloud;
	[SerializeField]
	private GameObject Coin;


	/// <summary>
	/// Next player height that triggers a row; any serialized value is overwritten with 5 in Start.
	/// </summary>
	[SerializeField]
	private int k;
	private Transform playerTransform;
	// Use this for initialization
	void Start () {
		
		playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		k = 5;

		pooling_class = new PooledObject ();

		pooling_class.prefab = Enemy;
		pooling_class.poolCount = 50;
		pooling_class.parant_transform = null;

		pooling_class.Initialize ();

		if(ControlTowerScript.controlTowerScript.sceneNumber == 2){
			startSpawn ();
		}


	}
	public void startSpawn(){
		// The first row uses the serialized row size, because numberOfEnemyOneline is reassigned
		// only inside the coroutine.
		EnemiesSpwan ();
		StartCoroutine (SpawnEachHeight ());
	}

	IEnumerator SpawnEachHeight(){


		while (true) {
			// At most one row per second, so a fast climb past several thresholds catches up over
			// several ticks.
			if (k < playerTransform.position.y) {

				// Row size grows with the threshold, and from 130 upward the last size, 11, is
				// kept. Example: k goes 5, 12, 19 and so on, and at k 47 a row has 8 enemies.
				if (k < 40) {
					numberOfEnemyOneline = 5;
				} else if (k < 60) {
					numberOfEnemyOneline = 8;
				} else if (k < 70) {
					numberOfEnemyOneline = 9;
				} else if (k < 100) {
					numberOfEnemyOneline = 10;
				} else if (k < 130) {
					numberOfEnemyOneline = 11;
				}


				EnemiesSpwan ();
				k += 7;
			}
			yield return new WaitForSeconds (1f);
		}
	}
	public void EnemiesSpwan(){
		SpawnLittleBit ();
		// For a roll of 0 to 9: 0 to 2 spawns a random cloud, 4 or 5 spawns the first cloud
		// shifted left, 9 spawns a coin, and any other roll adds only the enemy row. Integer
		// Random.Range excludes its upper bound, so Random.Range(-6, 6) gives -6 to 5.
		int item = Random.Range (0, 10);
		if (item < 3) {
			int k = Random.Range (0, Cloud.Length);
			Vector2 pos = transform.position;
			GameObject c = Instantiate (Cloud[k]);
			c.transform.position = new Vector3 (pos.x +Random.Range(-2,2), pos.y + 4+ Random.Range (-6, 6));

		} else if (item == 4 || item == 5) {
			Vector2 pos = transform.position;
			GameObject c = Instantiate (Cloud[0]);
			c.transform.position = new Vector3 (pos.x -2.7f +Random.Range(-1,1), pos.y + 4+ Random.Range (-6, 6));

		}

		else if(item>8){
			Vector2 pos = transform.position;
			GameObject c = Instantiate (Coin);
			c.transform.position = new Vector3 (pos.x -2.7f +Random.Range(-1,1), pos.y + 4+ Random.Range (-6, 6));
		}


	}
	void SpawnLittleBit(){
		float y = transform.position.y;

		for(int i = 0; i < numberOfEnemyOneline; i++){
			//새로운 오브젝트에 각각 뿌려주기

			GameObject c = pooling_class.PopFromPool ();
			// Each enemy gets the pool reference so collision code such as PlayerDownCol can push
			// it back into this same pool.
			c.GetComponent<ObjectBasicMove> ().pooling_class = pooling_class;
			c.SetActive (true);
			// Spreads the row from x = -12 in steps of 28*i/n, using integer division, and adds
			// jitter. With 5 enemies the base x values are -12, -7, -1, 4 and 10. Height comes
			// from the spawner, not the player.
			c.transform.position = new Vector3 (-12 + (28*i/numberOfEnemyOneline) + Random.Range (-1.8f, 1.8f), y + 4 + Random.Range (-6, 6));
		}

	}

}
