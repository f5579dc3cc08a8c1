// The start: builds the game's scenes, loads "Menu", then reads one command a line from standard input
// and prints a status line after each. Saves go to the folder given as the first argument, else ./saves.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

string saves = Path.GetFullPath(args.Length > 0 ? args[0] : "saves");
Directory.CreateDirectory(saves);
// Reset runs before any scene is built: it empties the world, puts time and input at rest and
// points Application.persistentDataPath at the saves folder.
Host.Reset(saves);
Scenes.Register();
SceneManager.LoadScene("Menu");
Status();
// The loop ends at the end of input, when Console.ReadLine gives null, or on quit.
for (string line; (line = Console.ReadLine()) != null;)
{
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (word.Length == 0) continue;
    try
    {
        switch (word[0])
        {
            case "tap": Host.Tap(); break;
            // The invariant culture makes 0.5 mean half a second on any locale; Host.Wait rounds
            // it to frames, 0.5 / (1/60) = 30.
            case "wait": Host.Wait(float.Parse(word[1], CultureInfo.InvariantCulture)); break;
            case "click": Find(word[1]).SendMessage(word[2]); break;
            // With one name the dog is the first party: touch Coin calls Host.Touch(Dog, Coin).
            case "touch": Host.Touch(Find(word.Length > 2 ? word[2] : "Dog"), Find(word[1])); break;
            case "key": Host.Key(word[1]); break;
            case "quit": Host.Quit(); return;
            default: Console.WriteLine("commands: tap | wait SECONDS | click OBJECT METHOD | touch OBJECT [OBJECT] | key NAME | quit"); break;
        }
    }
    catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
    {
        // Only a bad name (Find's ArgumentException), a missing word or an unparsable number lands
        // here; the status line still prints after it.
        Console.WriteLine(e.Message);
    }
    Status();
}

static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);

static void Status()
{
    ControlTowerScript tower = ControlTowerScript.controlTowerScript;
    GameObject dog = GameObject.FindGameObjectWithTag("Player");
    string[] popups = { "ScorePanel", "Alarm0", "Alarm1", "ExitButton", "HomeButton", "ConnectPopup" };
    // Height reads 0 when no object is tagged Player, as in Menu, whose dog is untagged.
    Console.WriteLine($"[{Application.loadedLevelName}] height {(dog == null ? 0 : dog.GetComponent<Player_Score>().heightRecord)}"
        + $" best {tower.heightScore_best} coins {tower.coins} meat {tower.meat} NoAds {tower.NoAds}"
        + $" popups: {string.Join(" ", popups.Where(p => GameObject.Find(p) != null))}");
}
