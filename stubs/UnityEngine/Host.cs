// Stand-in for the Unity player around the scripts: the frame loop (life cycle, physics, coroutines,
// deferred destroys), the host's input and contacts, scene loading, Application, Time and Input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public const float frameTime = 1f / 60;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pending = new List<Object>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static bool loading;
        static int frame;

        // A fresh world: no objects, time and input at rest, saves under dataPath, services as new.
        public static void Reset(string dataPath)
        {
            foreach (GameObject go in objects) { go.destroyed = true; go.components.ForEach(c => c.destroyed = true); }
            objects.Clear();
            pending.Clear();
            routines.Clear();
            Time.timeScale = 1;
            Time.scaled = Time.real = 0;
            Input.Clear();
            Application.persistentDataPath = dataPath;
            Application.loadedLevelName = null;
            PlayerPrefs.values = null;
            Social.Active = null;
            GooglePlayGames.PlayGamesPlatform.Instance = new GooglePlayGames.PlayGamesPlatform();
            GooglePlayGames.PlayGamesPlatform.refuseSignIn = false;
            Purchasing.UnityPurchasing.approvePurchases = false;
            Advertisements.Advertisement.Banner.shown = null;
            AndroidJavaObject.statics.Clear();
        }

        // Keeps an object out of the world, as a prefab: Instantiate makes live copies of it.
        public static GameObject Prefab(GameObject go)
        {
            go.inWorld = false;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        public static void Frame()
        {
            frame++;
            Time.scaled += Time.deltaTime;
            Time.real += frameTime;
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy) go.GetComponent<Rigidbody2D>()?.Step();
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour b in live)
                if (!b.started && Live(b)) { b.started = true; b.Message("Start"); }
            foreach (MonoBehaviour b in live)
                if (b.started && Live(b)) b.Message("Update");
            StepCoroutines(false);
            StepCoroutines(true);
            while (pending.Count > 0) { Object o = pending[0]; pending.RemoveAt(0); Object.DestroyImmediate(o); }
            Input.Clear();
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Frame();
        }

        // One frame in which the screen is pressed at its centre.
        public static void Tap()
        {
            Input.SetMouse(true, true, new Vector3(Screen.width / 2, Screen.height / 2));
            Frame();
        }

        // One frame in which the key is pressed.
        public static void Key(string name)
        {
            Input.SetKey(name);
            Frame();
        }

        // Two objects touch: a collision if neither collider is a trigger, else trigger enter and stay.
        public static void Touch(GameObject a, GameObject b)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            if (!ca.isTrigger && !cb.isTrigger)
            {
                a.SendMessage("OnCollisionEnter2D", new Collision2D(b));
                b.SendMessage("OnCollisionEnter2D", new Collision2D(a));
                return;
            }
            a.SendMessage("OnTriggerEnter2D", cb);
            b.SendMessage("OnTriggerEnter2D", ca);
            a.SendMessage("OnTriggerStay2D", cb);
            b.SendMessage("OnTriggerStay2D", ca);
        }

        public static void Quit() => Behaviours().ForEach(b => b.Message("OnApplicationQuit"));

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool Live(MonoBehaviour b) => b.enabled && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy;

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy || !go.inWorld) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Wake(b);
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.gameObject.activeInHierarchy) return;
            if (!b.awoken) { b.awoken = true; b.Message("Awake"); }
            if (b.enabled && b.gameObject.activeInHierarchy) b.Message("OnEnable");
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                if (b.awoken && b.enabled) b.Message("OnDisable");
            routines.ForEach(c => c.done |= c.owner.gameObject == go);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            var c = new Coroutine { owner = owner, routine = routine, method = method };
            routines.Add(c);
            Resume(c);
            return c;
        }

        static void StepCoroutines(bool atEnd)
        {
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done || c.atEnd != atEnd || (!atEnd && c.frame == frame)) continue;
                if ((c.realtime ? Time.real : Time.scaled) >= c.until - 1e-6) Resume(c);
            }
            routines.RemoveAll(c => c.done);
        }

        static void Resume(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); more = false; }
            if (c.done |= !more) return;
            object y = c.routine.Current;
            c.frame = frame;
            c.atEnd = y is WaitForEndOfFrame;
            c.realtime = y is WaitForSecondsRealtime;
            c.until = y is WaitForSeconds w ? Time.scaled + w.seconds : y is WaitForSecondsRealtime r ? Time.real + r.seconds : 0;
        }
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

    public static class Application
    {
        // The host sets it: the folder where saves and PlayerPrefs go.
        public static string persistentDataPath { get; internal set; }
        /// <summary>
        /// Always Android, whatever machine runs it, where Unity reports the real platform.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string loadedLevelName { get; internal set; }
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public static class Time
    {
        internal static double scaled, real;
        public static float timeScale = 1;
        /// <summary>
        /// Every frame lasts 1/60 s times timeScale here, where Unity's deltaTime varies from frame
        /// to frame; timeScale 0 gives 0.
        /// </summary>
        public static float deltaTime => Host.frameTime * timeScale;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static bool down, held;
        static readonly HashSet<string> keys = new HashSet<string>();
        public static Vector3 mousePosition { get; private set; }

        // Set by the host for the next frame.
        public static void SetMouse(bool buttonDown, bool buttonHeld, Vector3 position)
        {
            down = buttonDown;
            held = buttonHeld;
            mousePosition = position;
        }

        internal static void SetKey(string name) => keys.Add(name.ToLowerInvariant());
        internal static void Clear() { down = held = false; keys.Clear(); }

        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetKeyDown(string name) => keys.Contains(name);
        /// <summary>
        /// Keys are cleared after each frame, so GetKey holds for one frame only, where Unity's
        /// stays true while the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) => keys.Contains(key.ToString().ToLowerInvariant());
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Filled by the host: what builds each scene.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void LoadScene(string name)
        {
            // Unlike Unity, which finishes a load in the next frame, the old roots are destroyed
            // and the new scene built and woken inside this call.
            foreach (GameObject go in Host.objects.ToArray())
                if (go.transform.parent is null && !go.keep) Object.DestroyImmediate(go);
            int first = Host.objects.Count;
            Host.loading = true;
            // An unregistered name still clears the world and sets loadedLevelName, where Unity
            // refuses a scene that is not in the build.
            try { if (scenes.TryGetValue(name, out Action build)) build(); }
            finally { Host.loading = false; }
            Application.loadedLevelName = name;
            foreach (GameObject go in Host.objects.Skip(first).ToArray())
                if (go.transform.parent is null) Host.Activate(go);
        }
    }
}
