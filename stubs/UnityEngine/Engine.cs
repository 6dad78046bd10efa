// Stand-in for the Unity engine (not Unity's code): the frame loop, scene loading, coroutines, time,
// input, saved data and logging. Engine, Input.SetMouseButton and Input.PressKey are the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static string pendingScene;
        static AsyncOperation pendingLoad;

        // Every object not under a DontDestroyOnLoad root goes, then the scene's builder runs.
        public static void LoadScene(string name)
        {
            foreach (var g in Objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Object.Destroy(g);
            Scenes[name]();
        }

        internal static AsyncOperation LoadLater(string name)
        {
            pendingScene = name;
            return pendingLoad = new AsyncOperation();
        }

        // One frame of 0.02 s.
        public static void Frame()
        {
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
                pendingLoad.isDone = true;
                pendingLoad.progress = 1;
            }
            Time.now += Time.deltaTime;
            Time.realNow += 0.02;
            Each(b => !b.started, b => { b.started = true; b.Call("Start"); });
            if (Time.timeScale > 0)
            {
                Each(b => b.started, b => b.Call("FixedUpdate"));
                Physics.Step();
            }
            Each(b => b.started, b => b.Call("Update"));
            foreach (var r in routines.Where(r => !r.endOfFrame && r.Due).ToList()) r.Resume();
            foreach (var r in routines.Where(r => r.endOfFrame).ToList()) r.Resume();
            Input.EndFrame();
        }

        // The components of that type on active objects.
        internal static List<T> Active<T>() => Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();

        static void Each(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
        {
            foreach (var b in Active<MonoBehaviour>())
                if (b.enabled && b.gameObject.activeInHierarchy && when(b)) act(b);
        }

        // Runs a coroutine to its first yield at once.
        internal static void Start(IEnumerator it, MonoBehaviour owner)
        {
            var r = new Routine { it = it, owner = owner };
            routines.Add(r);
            r.Resume();
        }

        internal static void After(float seconds, bool realtime, Action act) =>
            Start(Later(new WaitForSeconds(seconds) { realtime = realtime }, act), null);

        static IEnumerator Later(WaitForSeconds wait, Action act)
        {
            yield return wait;
            act();
        }
    }

    internal class Routine
    {
        public IEnumerator it;
        public MonoBehaviour owner;
        public double due;
        public bool endOfFrame, realtime, dead;

        public bool Due => (realtime ? Time.realNow : Time.now) >= due - 1e-6;

        public void Resume()
        {
            if (dead) return;
            bool more = false;
            try { more = it.MoveNext(); }
            catch (Exception e) { Debug.Log(e); }
            if (!more)
            {
                dead = true;
                Engine.routines.Remove(this);
                return;
            }
            var wait = it.Current as WaitForSeconds;
            endOfFrame = it.Current is WaitForEndOfFrame;
            realtime = wait != null && wait.realtime;
            due = (realtime ? Time.realNow : Time.now) + (wait?.seconds ?? 0);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        internal bool realtime;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class AsyncOperation
    {
        public bool isDone;
        public float progress;
    }

    public static class Application
    {
        public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadLater(name);
    }

    public static class Time
    {
        internal static double now, realNow;
        public static float timeScale = 1;
        /// <summary>
        /// Every frame here counts as exactly 0.02 s times timeScale, so n frames add 0.02 × n ×
        /// timeScale of game time. In Unity, deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public enum KeyCode { S }

    public static class Input
    {
        static bool held, down, up;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// All three mouse queries ignore the button index, so every button reads the one state
        /// that SetMouseButton sets. Unity tracks each button separately.
        /// </summary>
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonDown(int button) => down;
        public static bool GetMouseButtonUp(int button) => up;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        public static void SetMouseButton(bool pressed)
        {
            if (pressed == held) return;
            held = pressed;
            down = pressed;
            up = !pressed;
        }
        public static void PressKey(KeyCode key) => keys.Add(key);

        internal static void EndFrame()
        {
            down = up = false;
            keys.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Saved data, kept in memory.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> data = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => data.TryGetValue(key, out var v) ? (int)v : defaultValue;
        public static float GetFloat(string key, float defaultValue) => data.TryGetValue(key, out var v) ? (float)v : defaultValue;
        public static string GetString(string key, string defaultValue) => data.TryGetValue(key, out var v) ? (string)v : defaultValue;
        public static void SetInt(string key, int value) => data[key] = value;
        public static void SetFloat(string key, float value) => data[key] = value;
        public static void SetString(string key, string value) => data[key] = value;
        public static void DeleteAll() => data.Clear();
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
        /// <summary>
        /// NextDouble stays below 1, so max is never returned unless it equals min. Unity's float
        /// Range can return max itself.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
    }
}
