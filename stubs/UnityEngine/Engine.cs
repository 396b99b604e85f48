// Stand-in for the Unity engine's player loop, scenes, time, application and PlayerPrefs: a host
// registers a builder for each scene in build order and runs frames of game time; what a device
// would do prints one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static int active = -1, pending = -1;
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        static double time;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double at;
        }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        internal static string SceneName(int index) => index < 0 ? "" : scenes[index].name;

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        /// <summary>Game time back to 0 and the ad services back to their first state, for a new start.</summary>
        public static void Reset()
        {
            time = 0;
            Time.time = 0;
            pending = -1;
            Advertisement.readyAt = float.MaxValue;
            RewardBasedVideoAd.instance = null;
        }

        /// <summary>Destroys the loaded scene's objects, builds the scene, then wakes and starts its scripts.</summary>
        public static void Load(int index)
        {
            pending = -1;
            foreach (GameObject g in SceneManager.GetActiveScene().GetRootGameObjects())
                g.Remove();
            routines.Clear();
            active = index;
            Debug.Log("scene: " + scenes[index].name + " loaded");
            scenes[index].build();
            Wake();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
                Frame();
        }

        public static void Frame()
        {
            // Every frame is exactly 0.02 s, and FixedUpdate runs once per frame before Update.
            // Unity's frame time varies, and it runs FixedUpdate zero or more times per frame on
            // its own fixed step.
            time += FrameTime;
            Time.time = (float)time;
            Time.deltaTime = FrameTime;
            Wake();
            Send("FixedUpdate");
            Send("Update");
            foreach (Routine r in routines.Where(r => r.at <= time + 1e-4).ToArray())
                if (routines.Remove(r))
                    Step(r);
            Send("LateUpdate");
            if (pending >= 0)
                Load(pending);
        }

        static void Wake()
        {
            // Awake runs only here, at the end of a load or the start of a frame. It does not run
            // at AddComponent as in Unity, so a script added during a frame wakes on the next one.
            foreach (MonoBehaviour s in scripts.ToArray())
                if (!s.awoken && s && s.gameObject.activeInHierarchy)
                {
                    s.awoken = true;
                    Call(s, "Awake");
                }
            foreach (MonoBehaviour s in scripts.ToArray())
                if (s.awoken && !s.started && s.enabled && s && s.gameObject.activeInHierarchy)
                {
                    s.started = true;
                    Call(s, "Start");
                }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour s in scripts.ToArray())
                if (s.started && s.enabled && s && s.gameObject.activeInHierarchy)
                    Call(s, message);
        }

        /// <summary>Calls a script's method by name, private ones too, as Unity does; false when it has none.</summary>
        internal static bool Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != args.Length)
                return false;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        internal static IEnumerator After(float seconds, Action action)
        {
            yield return new WaitForSeconds(seconds);
            action();
        }

        /// <summary>Runs the coroutine up to its first yield; an owner that is switched off stops it.</summary>
        internal static void Start(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

        static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return;
            }
            if (Stopped(r))
                return;
            r.at = time + (r.body.Current is WaitForSeconds wait ? wait.seconds : FrameTime / 2);
            routines.Add(r);
        }

        static bool Stopped(Routine r) => r.owner != null && !(r.owner && r.owner.gameObject.activeInHierarchy);

        internal static void Prune() => routines.RemoveAll(Stopped);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public static class Application
    {
        static NetworkReachability? reachability;

        public static event Action quitting;

        /// <summary>Whether this machine has a network interface up, unless a test has set it.</summary>
        public static NetworkReachability internetReachability
        {
            get => reachability ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
            set => reachability = value;
        }

        public static int loadedLevel => Engine.active;

        public static void LoadLevel(int index) => SceneManager.LoadScene(index);

        public static void OpenURL(string url) => Debug.Log("open url: " + url);

        public static void Quit()
        {
            Debug.Log("application: quit");
            quitting?.Invoke();
        }
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("device: vibrate");
    }

    public static class Debug
    {
        static string lastError;

        public static void Log(object message)
        {
            Console.WriteLine(message);
            lastError = null;
        }

        /// <summary>Logs a script's exception, as Unity's console does, and the game goes on; a repeat of the line just logged is left out.</summary>
        public static void LogException(Exception exception)
        {
            string line = "error: " + exception.GetType().Name + " in " + exception.TargetSite?.DeclaringType?.Name + "." + exception.TargetSite?.Name + ": " + exception.Message;
            if (line != lastError)
                Console.WriteLine(line);
            lastError = line;
        }
    }

    /// <summary>Values kept in PlayerPrefs.txt in the current folder, one "kind, key, value" line each.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static readonly Dictionary<string, object> values = Read();

        static Dictionary<string, object> Read()
        {
            var read = new Dictionary<string, object>();
            if (File.Exists(FileName))
                foreach (string[] line in File.ReadAllLines(FileName).Select(l => l.Split('\t', 3)))
                    read[line[1]] = line[0] == "int" ? int.Parse(line[2]) : line[2];
            return read;
        }

        public static int GetInt(string key) => values.TryGetValue(key, out object value) && value is int number ? number : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static string GetString(string key) => values.TryGetValue(key, out object value) && value is string text ? text : "";

        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll() => values.Clear();

        public static void Save() =>
            File.WriteAllLines(FileName, values.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            int index = Engine.SceneIndex(sceneName);
            if (index < 0)
                Debug.Log("error: scene '" + sceneName + "' is not in the build");
            else
                Engine.pending = index;
        }

        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene(Engine.active);

        /// <summary>One scene is loaded at a time.</summary>
        public static Scene GetSceneAt(int index) => GetActiveScene();
    }

    public struct Scene
    {
        internal Scene(int buildIndex) => this.buildIndex = buildIndex;

        public int buildIndex { get; }
        public string name => Engine.SceneName(buildIndex);

        public GameObject[] GetRootGameObjects() => Engine.objects.Where(g => g.transform.parent == null).ToArray();
    }
}
