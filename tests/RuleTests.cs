/*
 * Most tests load Menu or OnGame, then set fields on Tower or another component directly instead
 * of playing. Store and sign-in outcomes are switched through static flags on the platform stubs,
 * and PlayerPrefs is written, before acting. The expected values sit on the boundaries: equal
 * scores, 200 against 200.01, z exactly at the range ends.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using RonnieJ.ObjectPool;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using Object = UnityEngine.Object;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : World
{
    [Fact]
    public void Progress_OnlyABetterScoreIsARecord()
    {
        Load("Menu");
        (Tower.heightScore_best, Tower.heightScore) = (10, 10);
        // An equal score is not a record; only a strictly higher one sets itisBest and becomes the
        // best.
        Tower.compareBest();
        Assert.False(Tower.itisBest);
        Tower.heightScore = 10.5;
        Tower.compareBest();
        Assert.Equal((true, 10.5), (Tower.itisBest, Tower.heightScore_best));
    }

    [Fact]
    public void Progress_LoadKeepsTheValuesForAMissingFileBadJsonOrNull()
    {
        Load("Menu");
        Tower.coins = 5;
        // Load is tried with no file, malformed JSON and the literal null, and none of them may
        // touch the coins.
        Tower.Load();
        Directory.CreateDirectory(Path.GetDirectoryName(SavePath));
        foreach (string json in new[] { "{not json", "null" })
        {
            File.WriteAllText(SavePath, json);
            Tower.Load();
        }
        Assert.Equal(5, Tower.coins);
    }

    [Fact]
    public void Progress_QuitSaves_DeleteRemovesOnlyTheFile()
    {
        Load("Menu");
        Tower.coins = 3;
        // Quit writes the save; Delete then removes the file but keeps the values in memory.
        Host.Quit();
        Assert.Equal(3, JsonUtility.FromJson<SaveData>(File.ReadAllText(SavePath)).coins);
        Tower.Delete();
        Assert.False(File.Exists(SavePath));
        Assert.Equal(3, Tower.coins);
    }

    [Fact]
    public void Progress_ThePrototypeTowerSavesAndLoadsItsScores()
    {
        var tower = new GameObject("Basic").AddComponent<ControlTower_basic>();
        (tower.heightScore, tower.heightScore_best, tower.moveScene) = (4, 9, 1);
        tower.Save();
        (tower.heightScore, tower.heightScore_best, tower.moveScene) = (0, 0, 0);
        tower.Load();
        Assert.Equal((4f, 9f, 1), (tower.heightScore, tower.heightScore_best, tower.moveScene));
    }

    [Fact]
    public void ScorePanel_ShowsARecordOrTheScoreWithABestLineOnlyAboveOne()
    {
        // This reloads OnGame for each case so no panel state carries over, and returns the three
        // panel texts.
        string[] Panel(bool best, double score, double bestScore)
        {
            Load("OnGame");
            (Tower.itisBest, Tower.heightScore, Tower.heightScore_best) = (best, score, bestScore);
            PopUpManager.instance.OpenScorePanel();
            Host.Frame();
            return new[] { TextOf("BestScoreText"), TextOf("ScoreNumber"), TextOf("BestScoreNumber") };
        }
        // 3.456 shows 3.45, so scores are cut, not rounded, to two decimals. A best of exactly 1
        // leaves the best line empty while 1.01 fills it.
        Assert.Equal(new[] { "Best !!!", "12.34", "" }, Panel(true, 12.345, 12.345));
        Assert.Equal(new[] { "Record", "3.45", "" }, Panel(false, 3.456, 1));
        Assert.Equal(new[] { "Record", "3.45", "Best : 1.01" }, Panel(false, 3.456, 1.01));
    }

    [Fact]
    public void Unlocks_StartAboveTwoHundred()
    {
        Load("Menu");
        foreach ((double best, Color colour, string buttons) in new[] { (200, Color.black, "1000000"), (200.01, Color.red, "1100000") })
        {
            Tower.heightScore_best = best;
            // After a reload, a best of exactly 200 gives a black dog and one button; 200.01 gives
            // a red dog and two.
            Load("Menu");
            Transform row = Find("ColorButtons").transform;
            Assert.Equal(colour, Find("MenuDog").GetComponent<SpriteRenderer>().color);
            Assert.Equal(buttons, string.Concat(Enumerable.Range(0, 7).Select(i => row.GetChild(i).gameObject.activeSelf ? 1 : 0)));
        }
    }

    [Fact]
    public void Pool_GivesANewInactiveCopyWhenEmpty()
    {
        var pool = new PooledObject { prefab = Host.Prefab(new GameObject("Thing")), poolCount = 1 };
        pool.Initialize();
        // With one pooled object, the second pop finds the pool empty and must get a fresh copy
        // that is still inactive.
        GameObject first = pool.PopFromPool(), second = pool.PopFromPool();
        Assert.NotSame(first, second);
        Assert.False(second.activeSelf);
    }

    [Fact]
    public void Enemies_HaveAColliderOnlyOnScreen()
    {
        Load("OnGame");
        ObjectBasicMove enemy = Object.FindObjectsOfType<ObjectBasicMove>()[0];
        // Ten units right of the camera counts as off screen and turns the collider off; at the
        // camera it comes back on.
        enemy.transform.position = Camera.main.transform.position + new Vector3(10, 0);
        Host.Frame();
        Assert.False(enemy.GetComponent<Collider2D>().enabled);
        enemy.transform.position = Camera.main.transform.position;
        Host.Frame();
        Assert.True(enemy.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void Store_AnApprovedPurchaseSetsNoAdsAndSaves_RestoreAndOtherProducts()
    {
        Load("Menu");
        StringWriter output = Capture();
        IAPManager.Instance.BuySubscription();
        IAPManager.Instance.RestorePurchases();
        Assert.Contains("Product: 'com.example.DogFlyBeta', PurchaseFailureReason: PaymentDeclined", output.ToString());
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = Android", output.ToString());
        // With approval on, BuyNonConsumable still leaves NoAds false; only the shop button's
        // product sets it and writes the save.
        UnityPurchasing.approvePurchases = true;
        IAPManager.Instance.BuyNonConsumable();
        Assert.False(Tower.NoAds);
        Find("ShopButton").SendMessage("PRODUCT_BUY_NOADS");
        Assert.True(Tower.NoAds);
        Assert.True(JsonUtility.FromJson<SaveData>(File.ReadAllText(SavePath)).NoAds);
    }

    [Fact]
    public void SignIn_ARefusalSpawnsThePopupAtTheOriginAndLeavesTheLeaderboardClosed()
    {
        // This is set before Load so the start-up sign-in fails; connect then spawns the popup at
        // the origin and no leaderboard opens.
        PlayGamesPlatform.refuseSignIn = true;
        Load("Menu");
        StringWriter output = Capture();
        Find("ControlTower").SendMessage("OnLeaderboardClick");
        Find("ControlTower").SendMessage("OnConnectClick");
        Assert.Equal(new Vector3(), Find("ConnectPopup").transform.position);
        Assert.DoesNotContain("Leaderboards", output.ToString());
    }

    [Fact]
    public void Share_TheCountCarriesOverOnTheSameDayAndResetsOnANewOne()
    {
        PlayerPrefs.SetString("today", DateTime.Now.ToString("MM/dd"));
        PlayerPrefs.SetInt("share_number", 2);
        // A same-day count of 2 shows 3, and a new day resets the count to 0 and shows 5. So the
        // text gives five minus the count, with a different suffix on each path.
        Load("Menu");
        Assert.Equal("Share : 3times", TextOf("ShareText"));
        PlayerPrefs.SetString("today", "00/00");
        Load("Menu");
        Assert.Equal("Share : 5번", TextOf("ShareText"));
        Assert.Equal(0, PlayerPrefs.GetInt("share_number", -1));
    }

    [Fact]
    public void Hurdle_EndsTheGameOnlyStrictlyInsideItsRange()
    {
        var player = new GameObject("Player");
        player.AddComponent<Collider2D>();
        Scenes.Set(player.AddComponent<Player>(), ("colMinZ_Value", 0f), ("colMaxZ_Value", 1f));
        var hurdle = new GameObject("Hurdle") { tag = "hurdle" };
        hurdle.AddComponent<Collider2D>().isTrigger = true;
        // Touches at z exactly 0 and exactly 1 must not end the game, so no level is ever loaded.
        foreach (float z in new[] { 0f, 1f })
        {
            hurdle.transform.position = new Vector3(0, 0, z);
            Host.Touch(player, hurdle);
        }
        Assert.Null(Application.loadedLevelName);
    }

    [Fact]
    public void Alarm_GrowsBackFromATenthWhenReopened()
    {
        Load("Menu");
        PopUpManager.instance.OpenAlarm(0);
        GameObject alarm = Find("Alarm0");
        Host.Wait(0.5f);
        alarm.SetActive(false);
        alarm.SetActive(true);
        // Reopening restarts the growth at 0.1, and one 0.2 step is applied before the check. Half
        // a second later it is back at 1.1.
        Assert.Equal(0.1f + 0.2f, alarm.transform.localScale.x, 3);
        Host.Wait(0.5f);
        Assert.Equal(1.1f, alarm.transform.localScale.x, 3);
    }
}
