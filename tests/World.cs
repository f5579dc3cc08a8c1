/*
 * Gives each xunit test a fresh world in its own temp folder: the constructor resets Host to that
 * folder, clears IAPManager's static store controller and registers scenes, and Dispose restores
 * the console and deletes the folder. Parallel runs are disabled because this state is static and
 * shared.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The stand-in is one world per process: each test gets a fresh one, saving under its own folder.
public abstract class World : IDisposable
{
    protected readonly string dir = Directory.CreateTempSubdirectory().FullName;
    readonly TextWriter console = Console.Out;

    protected World()
    {
        Host.Reset(dir);
        // Clears the private static store controller by reflection, so purchase setup from one
        // test cannot carry into the next.
        typeof(IAPManager).GetField("m_StoreController", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Scenes.Register();
    }

    public void Dispose()
    {
        // Restores the writer saved at construction, undoing any Capture call.
        Console.SetOut(console);
        Directory.Delete(dir, true);
    }

    protected string SavePath => Path.Combine(dir, "savefolder", "SaveData.dat");
    protected static ControlTowerScript Tower => ControlTowerScript.controlTowerScript;
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // Runs one frame so the loaded scene's objects exist before Find is used.
        Host.Frame();
    }

    protected void SaveFile(SaveData data)
    {
        // Creates the savefolder directory first, since WriteAllText throws when it is missing.
        Directory.CreateDirectory(Path.GetDirectoryName(SavePath));
        File.WriteAllText(SavePath, JsonUtility.ToJson(data));
    }

    protected static StringWriter Capture()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        return output;
    }

    // Taps at the rhythm that climbs.
    protected static void Climb()
    {
        // Six taps, each followed by a 0.3-second wait.
        for (int i = 0; i < 6; i++)
        {
            Host.Tap();
            Host.Wait(0.3f);
        }
    }
}
