// The engine's part that scenes play in Unity: builds the objects of "Menu" and "OnGame" in code, with
// the inspector values that the scripts read, and registers both with the scene loader. Art is blank.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each entry maps a name to its builder; SceneManager.LoadScene clears the old roots, runs the
    /// builder and only then wakes the new roots, so the builders below just create objects and
    /// fill their fields.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes["Menu"] = Menu;
        SceneManager.scenes["OnGame"] = OnGame;
    }

    static void Menu()
    {
        Tower(0);
        Make("IAPManager").AddComponent<IAPManager>();
        Make("MenuManager").AddComponent<MenuManager>();
        Make("ShopButton").AddComponent<IAPModal>();
        GameObject share = Make("ShareButton");
        share.AddComponent<share_limit>().text1 = Label("ShareText", share);
        GameObject colours = Make("ColorButtons");
        for (int i = 0; i < 7; i++) Make("Color" + i, colours.transform, active: false);
        colours.AddComponent<ColorButtonSetActive>();
        GameObject dog = Make("MenuDog");
        // The renderer on the same object goes into PlayerColorChange's thisSprite field.
        Set(dog.AddComponent<PlayerColorChange>(), ("thisSprite", dog.AddComponent<SpriteRenderer>()));
        Make("FirstStart").AddComponent<FirstStart>();
        Popups();
        Make("PlayButton").AddComponent<ButtonScript>();
    }

    static void OnGame()
    {
        Tower(2);
        Make("AdManager").AddComponent<AdManager>();
        Make("IAPManager").AddComponent<IAPManager>();
        Popups();
        GameObject canvas = Make("TextCanvas");
        canvas.tag = "TextCanvas";
        Text height = Label("Text_Height", canvas), coins = Label("CoinText", canvas), meat = Label("MeatText", canvas);
        coins.gameObject.tag = "CoinText";

        GameObject dog = Make("Dog");
        dog.tag = "Player";
        dog.AddComponent<Collider2D>();
        dog.AddComponent<Animator>();
        // Set returns the component, so the score script can be handed to PlayerScript as
        // thisScore.
        Player_Score score = Set(dog.AddComponent<Player_Score>(), ("heightFactor", 1f));
        Set(dog.AddComponent<PlayerScript>(), ("bodyOfThis", dog.AddComponent<Rigidbody2D>()), ("jumpPower", 600f), ("xSpeed", 3f),
            ("thisScore", score), ("scoreOnPlay", height.gameObject),
            ("jumpSound", new[] { Clip("jump") }), ("dieSound", Clip("die")), ("startBarkSound", Clip("bark")));
        Set(dog.AddComponent<Player_GetItem>(), ("textCoin", coins), ("textMeat", meat));
        // Both sensors are trigger children of the dog, 6 units below and 6 above it.
        Item<PlayerDownCol>("DownSensor", 0, -6, dog.transform);
        Item<PlayerUpCol>("UpSensor", 0, 6, dog.transform);

        GameObject cam = Make("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        Set(cam.AddComponent<CameraTracksPlayer>(), ("minX", -1f), ("maxX", 1f));
        GameObject enemy = Make("Enemy");
        enemy.tag = "Obstacle";
        Rigidbody2D body = enemy.AddComponent<Rigidbody2D>();
        // Zero gravity keeps Rigidbody2D.Step from pulling the enemy down, so it moves only by its
        // velocity.
        body.gravityScale = 0;
        Set(enemy.AddComponent<ObjectBasicMove>(), ("thisCol", enemy.AddComponent<Collider2D>()), ("bodyOfThis", body), ("thisMoveVel", new Vector3(1, 0)));
        // Each template is built in the world first, then Host.Prefab takes it and its children
        // out of the object list, so LoadScene never wakes it and only copies made by Instantiate
        // take part.
        Set(Make("Spawner", cam.transform).AddComponent<EnemySpawnerScript>(), ("Enemy", Host.Prefab(enemy)), ("numberOfEnemyOneline", 4),
            ("Cloud", new[] { Host.Prefab(Item<cloudScript>("Cloud", 0, 0)) }),
            ("Coin", Host.Prefab(Item<coinScript>("Coin", 0, 0))), ("Meat", Host.Prefab(Item<meatScript>("Meat", 0, 0))));
        Set(Make("LeftWall", x: -3).AddComponent<SidePosition>(), ("PlayerTransform", dog.transform));
        Set(Make("RightWall", x: 3).AddComponent<SidePosition>(), ("PlayerTransform", dog.transform));

        // Home starts inactive; the pause script holds it as homeBtn, and the image starts on the
        // first of the two sprites.
        GameObject home = Make("HomeButton", active: false);
        home.AddComponent<ControlTower_basic>();
        GameObject pause = Make("PauseButton");
        Sprite[] sprites = { new Sprite { name = "pause" }, new Sprite { name = "play" } };
        pause.AddComponent<Image>().sprite = sprites[0];
        Set(pause.AddComponent<Button_pause>(), ("homeBtn", home), ("buttonImage", sprites));
        // These live pickups are apart from the spawner's templates above, which sit at the origin
        // out of the world.
        Item<coinScript>("Coin", 0, 3);
        Item<meatScript>("Meat", 0, 5);
    }

    static void Tower(int sceneNumber)
    {
        ControlTowerScript tower = Make("ControlTower").AddComponent<ControlTowerScript>();
        tower.sceneNumber = sceneNumber;
        // The ConnectPopup built here is kept only as a template for the tower and never enters
        // the world.
        tower.whatsthematter = Host.Prefab(Make("ConnectPopup"));
    }

    static void Popups()
    {
        // The score panel, both alarms and the exit button start inactive; PopUpManager gets them
        // through its fields.
        GameObject panel = Make("ScorePanel", active: false);
        Set(panel.AddComponent<Player_BestScore>(), ("BestScoreText", Label("BestScoreText", panel)),
            ("ScoreNumber", Label("ScoreNumber", panel)), ("BestScoreNumber", Label("BestScoreNumber", panel)));
        GameObject[] alarms = { Make("Alarm0", active: false), Make("Alarm1", active: false) };
        foreach (GameObject alarm in alarms) alarm.AddComponent<PopupAlarm>();
        Set(Make("PopUpManager").AddComponent<PopUpManager>(), ("ExitBtn", Make("ExitButton", active: false)), ("Alarm_", alarms), ("ScorePanel", panel));
    }

    // A pickup or sensor: a trigger collider with its script.
    public static GameObject Item<T>(string name, float x, float y, Transform parent = null) where T : Component, new()
    {
        GameObject item = Make(name, parent, x, y);
        // As a trigger, the item gets trigger enter and stay from Host.Touch rather than collision
        // messages.
        item.AddComponent<Collider2D>().isTrigger = true;
        item.AddComponent<T>();
        return item;
    }

    public static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        // The parent is set before the position, so x and y are local to it; a null parent makes a
        // root, the only kind LoadScene destroys or wakes directly.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y);
        // Starting inactive keeps the object asleep when the scene wakes its roots, since
        // Host.Activate skips inactive objects and their children.
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent) => Make(name, parent.transform).AddComponent<Text>();
    static AudioClip Clip(string name) => new AudioClip { name = name };

    // What the inspector does: sets serialized fields, private ones included.
    public static T Set<T>(T component, params (string field, object value)[] values)
    {
        foreach ((string field, object value) in values)
        {
            FieldInfo f = null;
            // GetField with NonPublic does not find private fields declared in a base class, so
            // the walk climbs BaseType until a class declares the name; a name no class in the
            // chain declares ends at a null type and throws.
            for (Type t = component.GetType(); f == null; t = t.BaseType)
                f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // SetValue throws ArgumentException when the value's type cannot be assigned to the
            // field.
            f.SetValue(component, value);
        }
        return component;
    }
}
