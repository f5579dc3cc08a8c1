/*
 * Each test loads Menu or OnGame, or builds bare GameObjects, then acts the way a player would. It
 * acts through Host (taps, touches between two objects, key presses, waiting in game time) or by
 * sending a button's message. The checks read only visible results: component state, on-screen
 * texts, the file at SavePath, captured console output and calls recorded by the platform stubs.
 * Find, TextOf, Tower, Climb, Capture, SavePath and dir are inherited through World.
 */
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// One test a job of shared/DESIGN.md, through the example's scenes as a player drives them.
public class JobTests : World
{
    [Fact]
    public void EachTapFlipsAndJumpsTheDog_TheRecordOnlyRises()
    {
        Load("OnGame");
        Transform dog = Find("Dog").transform, cam = Find("Main Camera").transform;
        // This is the camera-to-dog gap taken before anything moves; the camera must keep it once
        // the dog climbs.
        float offset = cam.position.y - dog.position.y;
        Rigidbody2D body = dog.GetComponent<Rigidbody2D>();
        // Each tap mirrors the dog and reverses its sideways speed. The first gives scale -1 with
        // velocity 3, the second scale 1 with velocity -3, and a tap also gives upward speed.
        Host.Tap();
        Assert.Equal((-1f, 3f), (dog.localScale.x, body.velocity.x));
        Host.Tap();
        Assert.Equal((1f, -3f), (dog.localScale.x, body.velocity.x));
        Assert.True(body.velocity.y > 0);
        Climb();
        Host.Wait(0.5f);
        float record = dog.GetComponent<Player_Score>().heightRecord;
        Assert.True(record > 3);
        // The label is Height, a newline, then the record's default float text, so a record of 3.5
        // must read Height and 3.5 on two lines.
        Assert.Equal("Height\n" + record, TextOf("Text_Height"));
        Assert.Equal(dog.position.y + offset, cam.position.y, 4);
        // Over another 1.5 s the record must not change, whatever the dog does.
        Host.Wait(1.5f);
        Assert.Equal(record, dog.GetComponent<Player_Score>().heightRecord);
        Assert.True(Find("LeftWall").transform.position.y < -10);
    }

    [Fact]
    public void RowsComeFromThePool_TheSensorsReturnThemAndTurnTheirColliderOn()
    {
        Load("OnGame");
        ObjectBasicMove[] row = Object.FindObjectsOfType<ObjectBasicMove>();
        // The OnGame scene opens with exactly four active rows.
        Assert.Equal(4, row.Length);
        Host.Frame();
        Assert.Equal(new Vector2(1, 0), row[0].GetComponent<Rigidbody2D>().velocity);
        // Touching DownSensor deactivates the row and hands it back, so the very next PopFromPool
        // must return this same object.
        Host.Touch(Find("DownSensor"), row[0].gameObject);
        Assert.False(row[0].gameObject.activeSelf);
        Assert.Same(row[0].gameObject, Find("Spawner").GetComponent<EnemySpawnerScript>().pooling_class.PopFromPool());
        // The collider is switched off first so the test can see UpSensor turn it back on.
        row[1].GetComponent<Collider2D>().enabled = false;
        Host.Touch(Find("UpSensor"), row[1].gameObject);
        Assert.True(row[1].GetComponent<Collider2D>().enabled);
        Climb();
        Host.Wait(1);
        // Eight active rows are expected after the climb and a second of spawning, written as 3 +
        // 5.
        Assert.Equal(3 + 5, Object.FindObjectsOfType<ObjectBasicMove>().Length);
    }

    [Fact]
    public void AnObstacleEndsTheRunWithTheScorePanel_ThenReportsAndSaves()
    {
        Load("OnGame");
        GameObject dog = Find("Dog");
        Climb();
        float record = dog.GetComponent<Player_Score>().heightRecord;
        GameObject enemy = Object.FindObjectsOfType<ObjectBasicMove>()[0].gameObject;
        // The first obstacle hit starts the death animation and makes the record the best score at
        // once, before any panel appears.
        Host.Touch(dog, enemy);
        Assert.Equal("die", dog.GetComponent<Animator>().trigger);
        Assert.Equal(record, Tower.heightScore_best);
        Host.Touch(dog, enemy); // the falling dog dies once
        // After 0.6 s the panel shows the best line and the height label is gone, yet nothing is
        // saved.
        Host.Wait(0.6f);
        Assert.Equal("Best !!!", TextOf("BestScoreText"));
        Assert.Null(Find("Text_Height"));
        Assert.False(File.Exists(SavePath));
        // Three more seconds bring the report and the save. The leaderboard takes the record cast
        // to int, so 12.9 would go out as 12.
        Host.Wait(3);
        Assert.Equal((int)record, PlayGamesPlatform.Instance.scores[DogFlyResources.leaderboard_bestheight]);
        Assert.Equal(record, JsonUtility.FromJson<SaveData>(File.ReadAllText(SavePath)).heightScore_best);
    }

    [Fact]
    public void CoinAndMeatAddOneAndUpdateTheirTexts()
    {
        Load("OnGame");
        GameObject dog = Find("Dog"), coin = Find("Coin");
        Host.Touch(dog, coin);
        Host.Touch(dog, Find("Meat"));
        // One frame is needed because Destroy is deferred; after it the picked-up coin compares
        // equal to null.
        Host.Frame();
        Assert.True(coin == null);
        Assert.Equal((1, 1), (Tower.coins, Tower.meat));
        // The pickup texts carry a leading space while UpdateCoin writes the bare number, so the
        // two paths format differently.
        Assert.Equal((" 1", " 1"), (TextOf("CoinText"), TextOf("MeatText")));
        Tower.UpdateCoin();
        Assert.Equal("1", TextOf("CoinText"));
    }

    [Fact]
    public void PauseStopsTimeAndTaps_ASecondPressResumes()
    {
        Load("OnGame");
        GameObject pause = Find("PauseButton"), dog = Find("Dog");
        // Pause sets time scale 0 and shows the play sprite. The tap and a second of waiting must
        // then leave the dog where and as it was.
        pause.SendMessage("Pause");
        Vector3 at = dog.transform.position;
        Host.Tap();
        Host.Wait(1);
        Assert.Equal((0f, "play"), (Time.timeScale, pause.GetComponent<Image>().sprite.name));
        Assert.NotNull(Find("HomeButton"));
        Assert.Equal((at, 1f), (dog.transform.position, dog.transform.localScale.x));
        // A second Pause resumes and hides HomeButton, and the next tap flips the dog again.
        pause.SendMessage("Pause");
        Host.Tap();
        Assert.Equal((1f, "pause"), (Time.timeScale, pause.GetComponent<Image>().sprite.name));
        Assert.Null(Find("HomeButton"));
        Assert.Equal(-1f, dog.transform.localScale.x);
    }

    [Fact]
    public void SavedProgressIsLoadedByTheNextTower()
    {
        Load("Menu");
        ControlTowerScript first = Tower;
        (first.coins, first.heightScore_best, first.NoAds) = (7, 42.5, true);
        // Pressing s saves, and the OnGame tower is a new instance that must load those values.
        // Later the 8 survives the return to Menu with no further save key.
        Host.Key("s");
        Load("OnGame");
        Assert.NotSame(first, Tower);
        Assert.Equal((7, 42.5, true), (Tower.coins, Tower.heightScore_best, Tower.NoAds));
        Tower.coins = 8;
        Load("Menu");
        Assert.Equal(8, Tower.coins);
    }

    [Fact]
    public void TheBestScoreUnlocksDogColourAndColourButtons()
    {
        // A best of 600 gives the orange dog and the first three of the seven colour buttons.
        SaveFile(new SaveData { heightScore_best = 600 });
        Load("Menu");
        Assert.Equal(new Color32(255, 111, 0, 255), Find("MenuDog").GetComponent<SpriteRenderer>().color);
        Transform buttons = Find("ColorButtons").transform;
        Assert.Equal("1110000", string.Concat(Enumerable.Range(0, 7).Select(i => buttons.GetChild(i).gameObject.activeSelf ? 1 : 0)));
    }

    [Fact]
    public void PlayLoadsTheGame_HomeGoesBackToTheMenu()
    {
        Load("Menu");
        Find("PlayButton").SendMessage("GoOnGame");
        Assert.Equal("OnGame", Application.loadedLevelName);
        Find("PauseButton").SendMessage("Pause");
        // After Home the dog is gone, and the HomeButton found in Menu then opens FishBowl.
        Find("HomeButton").SendMessage("GoMenu");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Null(Find("Dog"));
        Find("HomeButton").SendMessage("GoFishBowl");
        Assert.Equal("FishBowl", Application.loadedLevelName);
        Assert.Null(Find("PlayButton"));
    }

    [Fact]
    public void PlayGamesSignsInAtStartAndTakesAchievementsAndScores()
    {
        Load("Menu");
        Assert.True(Social.localUser.authenticated);
        StringWriter output = Capture();
        Tower.UnlockAchievement("first_flight");
        Tower.reportScore(12);
        Find("ControlTower").SendMessage("OnAchievementClick");
        Find("ControlTower").SendMessage("OnLeaderboardClick");
        Find("ControlTower").SendMessage("OnConnectClick");
        // Sign-in already happened while Menu loaded. The achievement is logged at 10%, the 12 is
        // listed under the best-height board, and being signed in, connect spawns no popup.
        Assert.Contains("Achievements: first_flight 10%", output.ToString());
        Assert.Contains("Leaderboards: " + DogFlyResources.leaderboard_bestheight + " 12", output.ToString());
        Assert.Null(Find("ConnectPopup"));
    }

    [Fact]
    public void TheShopButtonAnswersUnpaid()
    {
        Load("Menu");
        StringWriter output = Capture();
        // Purchases are declined unless the store stub is set to approve, so NoAds stays false and
        // no save is written.
        Find("ShopButton").SendMessage("PRODUCT_BUY_NOADS");
        Assert.Contains("Product: 'noads', PurchaseFailureReason: PaymentDeclined", output.ToString());
        Assert.False(Tower.NoAds);
        Assert.False(File.Exists(SavePath));
    }

    [Fact]
    public void TheBannerShowsAtPlayStartUnlessNoAds()
    {
        Load("OnGame");
        Assert.Equal("banner", Advertisement.Banner.shown);
        // The banner is cleared so the second load shows whether it appears again. NoAds is saved
        // first so the new tower loads it.
        Advertisement.Banner.shown = null;
        Tower.NoAds = true;
        Tower.Save();
        Load("OnGame");
        Assert.Null(Advertisement.Banner.shown);
    }

    [Fact]
    public void SharesTextAndAScreenshot()
    {
        Load("Menu");
        Assert.Equal("Share : 5번", TextOf("ShareText"));
        Find("ShareButton").SendMessage("share_button_onclick");
        Find("ShareButton").SendMessage("capture_and_share");
        Host.Wait(0.5f);
        // Three Android calls are expected in order: the text share intent, a media-scanner
        // broadcast for the picture, and the image share intent pointing at share.png.
        var calls = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").calls;
        Assert.Equal(3, calls.Count);
        Assert.Contains("setType(text/plain).putExtra(android.intent.extra.TEXT,  Dogfly! Escape!! https://", calls[0]);
        Assert.StartsWith("sendBroadcast(android.content.Intent(android.intent.action.MEDIA_SCANNER_SCAN_FILE, android.net.Uri(file:///storage/", calls[1]);
        Assert.Contains("setType(image/png).putExtra(android.intent.extra.STREAM, android.net.Uri(file://" + dir + "/share.png))", calls[2]);
        // The file must begin with the PNG signature.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(Path.Combine(dir, "share.png")).Take(4));
    }

    [Fact]
    public void TheFirstStartAlarmOpensOnceAndGrowsIn_EscapeShowsExit()
    {
        Load("Menu");
        // The first message opens Alarm1 below half size, and it grows to 1.1 within half a
        // second. Once closed, the alarm is not reopened by a second message.
        Find("FirstStart").SendMessage("firstStartClass");
        GameObject alarm = Find("Alarm1");
        Assert.True(alarm.transform.localScale.x < 0.5f);
        Host.Wait(0.5f);
        Assert.Equal(1.1f, alarm.transform.localScale.x, 3);
        alarm.SetActive(false);
        Find("FirstStart").SendMessage("firstStartClass");
        Assert.False(alarm.activeSelf);
        Host.Key("escape");
        Assert.NotNull(Find("ExitButton"));
    }

    [Fact]
    public void WordsSwing_FadeSteps_AnEffectGoesAfterOneSecond()
    {
        var words = new GameObject("Words");
        words.AddComponent<WordsRotation>();
        // The words swing past -65 degrees, then come back by more than 60.
        Host.Wait(0.7f);
        float swing = words.transform.eulerAngles.z;
        Assert.True(swing < -65);
        Host.Wait(0.7f);
        Assert.True(words.transform.eulerAngles.z > swing + 60);
        SpriteRenderer sprite = new GameObject("Fading").AddComponent<SpriteRenderer>();
        FadeIn_FadeOut fade = sprite.gameObject.AddComponent<FadeIn_FadeOut>();
        // FadeOut takes its first 10/255 alpha step during the call itself, then reaches zero
        // within 1.5 s. FadeIn returns to full within 1.5 s.
        fade.FadeOut();
        Assert.Equal(1 - 10 / 255f, sprite.color.a, 4);
        Host.Wait(0.5f);
        Assert.InRange(sprite.color.a, 0.1f, 0.9f);
        Host.Wait(1);
        Assert.True(sprite.color.a <= 0);
        fade.FadeIn();
        Host.Wait(1.5f);
        Assert.True(sprite.color.a >= 1);
        var effect = new GameObject("Effect");
        effect.AddComponent<MemoryAmp>();
        // MemoryAmp's object must still exist at 0.9 s and be destroyed by 1.1 s.
        Host.Wait(0.9f);
        Assert.NotNull(Find("Effect"));
        Host.Wait(0.2f);
        Assert.True(effect == null);
    }

    [Fact]
    public void PrototypeDragsAPiece_AHurdleInRangeEndsTheGame()
    {
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        var piece = new GameObject("Piece");
        piece.transform.position = new Vector3(1, 1);
        piece.AddComponent<TouchControl>();
        // A press at the screen centre and then a drag of 108 pixels right moves the piece 0.5625
        // units from x = 1, which is one unit per 192 pixels.
        Input.SetMouse(true, true, new Vector3(540, 960));
        Host.Frame();
        Input.SetMouse(false, true, new Vector3(540 + 108, 960));
        Host.Frame();
        Assert.Equal(1.5625f, piece.transform.position.x, 4);
        var hurdle = new GameObject("Hurdle") { tag = "hurdle" };
        hurdle.AddComponent<Collider2D>().isTrigger = true;
        hurdle.AddComponent<TestScript>();
        var player = new GameObject("Player");
        player.AddComponent<Collider2D>();
        Scenes.Set(player.AddComponent<Player>(), ("colMinZ_Value", 0f), ("colMaxZ_Value", 1f));
        // In 0.05 s TestScript brings the hurdle to z 0.5, inside the Player's range of 0 to 1 set
        // by Scenes.Set, so touching it loads Main.
        Host.Wait(0.05f);
        Assert.Equal(0.5f, hurdle.transform.position.z, 4);
        Host.Touch(player, hurdle);
        Assert.Equal("Main", Application.loadedLevelName);
    }
}
