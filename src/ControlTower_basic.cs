/*
 * Keeps one persistent object holding height scores and a scene value, and saves them to or loads
 * them from a JSON file under the persistent data path. Awake keeps the first instance across
 * scene loads and destroys later copies. Start then loads the file, which can replace the
 * defaults. Save and Delete work on that same file, and two methods switch scenes.
 */
using UnityEngine;

using System.IO;

public class ControlTower_basic : MonoBehaviour {

	public static ControlTower_basic instance;

	public float heightScore;
	public float heightScore_best;

	public int moveScene;

	// Use this for initialization
	void Awake(){
		// Default value, replaced by Load in Start when a readable save file exists.
		moveScene = 3;
		if (instance == null) {
			DontDestroyOnLoad (transform.gameObject);
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}

	}

	void Start () {
		Load ();

	}

	public void UpdateBestScore(){

	}

	//savesystem
	public void Save(){


		// The folder is created on demand because File.WriteAllText does not create missing
		// directories.
		if(!Directory.Exists(Application.persistentDataPath + "/savefolder"))
		{

			Directory.CreateDirectory(Application.persistentDataPath + "/savefolder");

		}

		SaveData_basic data = new SaveData_basic ();
		data.heightScore = heightScore;
		data.heightScore_best = heightScore_best;
		data.moveScene = moveScene;


		//serialize
		File.WriteAllText (Application.persistentDataPath + "/savefolder/SaveData_basic.dat", JsonUtility.ToJson (data));

	}

	public void LoadMain(){

	}
	//checkloadfile
	public void Load(){
		Debug.Log("Loaded");

		if (File.Exists (Application.persistentDataPath + "/savefolder/SaveData_basic.dat")) {

			string json = File.ReadAllText (Application.persistentDataPath + "/savefolder/SaveData_basic.dat");

			SaveData_basic data = null;
			try {
				data = JsonUtility.FromJson<SaveData_basic> (json);
			} catch (System.ArgumentException) {
				data = null;
			}

			if (data != null) {
				heightScore = data.heightScore;
				heightScore_best = data.heightScore_best;

				moveScene = data.moveScene;
			}


		}


	}

	public void Delete(){



		if (File.Exists (Application.persistentDataPath + "/savefolder/SaveData_basic.dat")) {
			// Only the file is removed; the fields in memory keep their current values.
			File.Delete (Application.persistentDataPath + "/savefolder/SaveData_basic.dat");
		}

	}
	// Update is called once per frame
	void Update () {
	
	}


	public void GoFishBowl(){
		


		Application.LoadLevel ("FishBowl");
	}
	public void GoMenu(){



		Application.LoadLevel ("Menu");
	}
}
