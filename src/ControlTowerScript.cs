/*
 * Keeps the player's progress for the whole game in one object that survives scene loads and is
 * reached through the static controlTowerScript field. The progress covers coins, cristals, meat,
 * best height and the no-ads flag. Save writes these values to a JSON file under
 * persistentDataPath, and Load copies them back. PlayerScript's death sequence sets heightScore,
 * calls compareBest, then calls reportScore and Save. Sign-in, achievements and the leaderboard go
 * through Unity's Social API once Start has activated Google Play Games.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Shape of the JSON file; Save and Load fill only NoAds, coins, cristals, heightScore_best and
/// meat, not medal or title.
/// </summary>
[System.Serializable]
public class SaveData
{
    public bool NoAds;
    public int coins;
    public int cristals;
    public double heightScore_best;

    public int meat;

    public int[] medal;
    public string[] title;
}

public class ControlTowerScript : MonoBehaviour
{
    // Control Tower control whole-scenes, Data, Load, Save, Informations etc.

    public static ControlTowerScript controlTowerScript; //setting static

    public bool firstStart;
    /// <summary>
    /// PlayerScript treats the value 2 as the play scene and starts the player moving at once.
    /// </summary>
    public int sceneNumber;
    
    public bool NoAds; //check Ads

    /// <summary>
    /// Set by PlayerScript from Player_Score.heightRecord when the player dies, just before
    /// compareBest runs.
    /// </summary>
    public double heightScore;
    public double heightScore_best;

    public int coins;
    public int cristals;
    public int giftNumber;
    public int getFish_OnGame;
    public GameObject[] Fishes;

    [SerializeField]
    public GameObject whatsthematter;
    public int[] medal;
    public string[] title;
    public int meat;
    public int moveScene;

    public bool[] characters;
    private GameObject ScoreNumb;

    //Ads coin Count
    public int howManyPlayed;
    public int howManyPlayedFactor;

    /// <summary>
    /// Written by compareBest and read by Player_BestScore to choose between the record and best
    /// layouts.
    /// </summary>
    public bool itisBest;

    //gpgs Settings

    private const float FontSizeMult = 0.05f;

    private bool mWaitingForAuth = false;
    private int coinScore = 0;
    private string mStatusText = "Ready.";

    private void Awake()
    {
        moveScene = 3;

        //setting Singleton Pattern
        if (controlTowerScript == null)
        {
            // The newer tower replaces an existing one, so the surviving object is always the one
            // created last.
            DontDestroyOnLoad(gameObject);
            controlTowerScript = this;
        }
        else if (controlTowerScript != this)
        {
            controlTowerScript.Save(); //keep the old tower's progress: Load below reads it
            Destroy(controlTowerScript.gameObject);
            DontDestroyOnLoad(gameObject);
            controlTowerScript = this;
        }
        // Runs for the first tower too, so the in-memory fields start from the file whenever it
        // exists.
        Load();
    }

    /// <summary>
    /// A strict comparison means a tie is not a new best: with best 12.5 and score 12.5, itisBest
    /// becomes false.
    /// </summary>
    public void compareBest()
    {
        //compare score & Best score
        if (heightScore_best < heightScore)
        {
            heightScore_best = heightScore;
            itisBest = true;
            Debug.Log("thisisbest");
        }
        else
        {
            itisBest = false;
            Debug.Log("notbest");
        }
    }

    private void OnApplicationQuit()
    {
        //Save When escape Game
        Save();
    }

    private void Start()
    {
        moveScene = 3;
        // Reads the file a second time after Awake; any change made between Awake and Start is
        // overwritten.
        Load();

        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        // Activation makes Play Games the Social.Active platform, so it must come before LogIn and
        // the other Social calls.
        GooglePlayGames.PlayGamesPlatform.Activate();

        LogIn();
    }
  
    public void UpdateCoin()
    {
        // Needs an active object tagged CoinText that has a Text component.
        GameObject.FindGameObjectWithTag("CoinText").GetComponent<Text>().text = coins.ToString(); //find coin-text and set coin varible;

    }

    public void UpdateScore()
    {
    }

    public void Save()
    {
        //make folder & save Data
        if (!Directory.Exists(Application.persistentDataPath + "/savefolder"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/savefolder");
        }

        // CreateText replaces any existing save file with the new contents.
        StreamWriter file = File.CreateText(Application.persistentDataPath + "/savefolder/SaveData.dat");

        SaveData data = new SaveData();
        data.NoAds = NoAds;
        data.coins = coins;
        data.cristals = cristals;
        data.heightScore_best = heightScore_best;
        data.meat = meat;

        file.Write(JsonUtility.ToJson(data));
        file.Close();
    }

    public void Load()
    {
        Debug.Log("Loaded");

        // With no file, every field keeps its current value.
        if (File.Exists(Application.persistentDataPath + "/savefolder/SaveData.dat"))
        {
            StreamReader file = File.OpenText(Application.persistentDataPath + "/savefolder/SaveData.dat");
            string json = file.ReadToEnd();
            file.Close();

            SaveData data;
            try
            {
                data = JsonUtility.FromJson<SaveData>(json);
            }
            catch (System.ArgumentException)
            {
                // Malformed JSON makes FromJson throw ArgumentException; returning here leaves all
                // fields unchanged.
                return;
            }
            // A null result also leaves the fields as they were.
            if (data == null)
            {
                return;
            }

            NoAds = data.NoAds;
            coins = data.coins;
            cristals = data.cristals;
            heightScore_best = data.heightScore_best;
            meat = data.meat;
        }
    }

    public void Delete()
    {
        if (File.Exists(Application.persistentDataPath + "/savefolder/SaveData.dat"))
        {
            // Only the file goes; the values in memory stay, and the next Save writes them back.
            File.Delete(Application.persistentDataPath + "/savefolder/SaveData.dat");
        }
    }

    private void Update()
    {
        //Debug
        if (Input.GetKeyDown("s"))
        {
            // Pressing the S key saves at any time.
            Save();
        }
    }

    //Login

    public void LogIn()
    {

        //Login
        Social.localUser.Authenticate((bool success) =>
        {

            //성공시
            if (success)
            {
                Debug.Log("Login Sucess");
            }
            //실패시
            else
            {
                Debug.Log("Login failed");
            }

        });
    }

    public void GetCoin()
    {
        switch (coinScore)
        {
            case 10:
                break;
        }
    }

    // UI Btn Click Method
    public void OnConnectClick()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            OnConnectionResponse(success);

        });
    }

    public void OnConnectionResponse(bool authenticated)
    {
        if (authenticated)
        {
            Debug.Log("suce");
        }
        else
        {
            // A failed sign-in shows the whatsthematter prefab at the world origin.
            GameObject check = Instantiate(whatsthematter);
            check.transform.position = new Vector3(0, 0, 0) ;
            Debug.Log("fail");
        }
    }

    // Button Click Method
    public void OnAchievementClick()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
    }

    // Add & Unlock Achievements and Displaying the Achievements UI
    public void UnlockAchievement(string achievementID)
    {
        Social.ReportProgress(achievementID, 10f, (bool success) =>
        {
            //result 
            Debug.Log("Achievement Unlock");
        });
    }

    //LeaderBoard Ui
    public void OnLeaderboardClick()
    {
        //Authentication Check

        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            // When sign-in succeeds here, the callback only logs through OnConnectionResponse; the
            // leaderboard opens on a later click.
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    OnConnectionResponse(success);

                }
                else
                {
                    return; //fail
                }
            });


        }
    }

    //report Score to Leaderboard
    public void reportScore(int score)
    {
        // PlayerScript passes heightRecord truncated to an int, so a height of 57.9 is reported as
        // 57.
        Social.ReportScore(score, DogFlyResources.leaderboard_bestheight, (bool success) =>
        {
            //result 
            Debug.Log("REPORTED SCORE TO LEADERBOARD" + success.ToString());
        });
    }
}
