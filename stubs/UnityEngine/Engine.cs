// Stand-in for the engine's player loop and its platform services (not the engine): the host
// registers the levels, sets the input and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        internal static int pendingLevel = -1, frame;
        internal static bool building, constructing;

        internal class Repeat { public MonoBehaviour owner; public string method; public float next, rate; }
        class Routine { public MonoBehaviour owner; public IEnumerator routine; public int frame; public float time; }

        // A fresh engine: no objects, levels, input or stored prefs, time at 0.
        public static void Reset()
        {
            objects.Clear(); destroys.Clear(); invokes.Clear(); routines.Clear(); levels.Clear();
            pendingLevel = -1; frame = 0;
            Time.time = Time.realtimeSinceStartup = 0; Time.timeScale = 1; Time.deltaTime = 1 / 60f;
            Input.touches = new Touch[0]; Input.keysDown.Clear(); Input.axes.Clear(); Input.acceleration = new Vector3(0, 0, -1);
            PlayerPrefs.prefs.Clear(); GUI.drawn.Clear(); GUI.color = Color.white; AudioListener.volume = 1;
        }

        public static void RegisterLevel(int level, Action build) => levels[level] = build;

        // Destroys every object, builds the level, then wakes what it holds.
        public static void LoadLevel(int level)
        {
            foreach (GameObject o in objects.ToList()) o.Remove();
            building = true;
            try { levels[level](); } finally { building = false; }
            Application.loadedLevel = level;
            Debug.Log("level " + level + " loaded");
            foreach (MonoBehaviour b in Behaviours()) b.Wake();
        }

        internal static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Behaviours()) if (b.live) b.Send(message);
        }

        public static void Frame()
        {
            foreach (MonoBehaviour b in Behaviours()) if (b.live && !b.started) { b.started = true; b.Send("Start"); }
            Each("Update");
            invokes.RemoveAll(r => !r.owner.alive);
            foreach (Repeat r in invokes.ToList())
                if (Time.time >= r.next) { r.next += r.rate; r.owner.Send(r.method); }
            foreach (Routine r in routines.ToList())
                if (frame >= r.frame && Time.time >= r.time)
                {
                    routines.Remove(r);
                    if (r.owner.alive) Step(r.owner, r.routine);
                }
            Each("LateUpdate");
            GUI.drawn.Clear();
            Each("OnGUI");
            foreach (var d in destroys.ToList())
                if (Time.time >= d.time) { destroys.Remove(d); d.obj.Remove(); }
            if (pendingLevel >= 0) { int level = pendingLevel; pendingLevel = -1; LoadLevel(level); }
            // Each frame lasts 1/60 s scaled by timeScale here; Unity measures the real frame
            // time.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += 1 / 60f;
            frame++;
        }

        // Runs the routine to its next yield: null waits a frame, WaitForSeconds that many seconds.
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            // Only WaitForSeconds delays here; any other yielded value, a nested routine included,
            // waits one frame, while Unity waits for a yielded coroutine to finish.
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            routines.Add(new Routine { owner = owner, routine = routine, frame = frame + 1, time = Time.time + wait });
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        // Set by the host for each frame.
        public static Touch[] touches = new Touch[0];
        public static readonly List<KeyCode> keysDown = new List<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 acceleration;

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        /// <summary>
        /// An unknown axis gives 0 here; Unity throws an ArgumentException for an axis that is not
        /// set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
    }

    // The engine refuses the screen size in a component's constructor: it logs why and gives 0.
    public static class Screen
    {
        static int w, h;
        public static int width { get => Engine.constructing ? Refuse("get_width") : w; set => w = value; }
        public static int height { get => Engine.constructing ? Refuse("get_height") : h; set => h = value; }

        static int Refuse(string member)
        {
            Debug.Log(member + " is not allowed to be called from a MonoBehaviour constructor, call it in Awake or Start instead.");
            return 0;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        // Takes effect at the end of the frame.
        public static void LoadLevel(int index) => Engine.pendingLevel = index;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();
        public static string GetString(string key) => prefs.TryGetValue(key, out string v) ? v : "";
        public static void SetString(string key, string value) => prefs[key] = value;
        /// <summary>
        /// Save does nothing here and prefs live only in memory until Reset clears them; Unity
        /// writes them to disk.
        /// </summary>
        public static void Save() { }
    }

    public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1 }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Debug.Log("activity indicator style " + style);
        public static void StartActivityIndicator() => Debug.Log("activity indicator started");
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output; Unity writes to its console and player log.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }
}
