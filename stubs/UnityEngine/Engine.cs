// Stand-in for the Unity engine, a host that is not rebuilt here: scenes, the frame loop,
// coroutines, contacts, input, time, saved preferences and a text description of the screen in
// place of the renderer. Engine is the API for the program that hosts the game and for the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly 1/30 s of game time, scaled by timeScale, whereas Unity
        /// measures each frame's real length.
        /// </summary>
        public const float frameLength = 1f / 30;
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<GameObject> doomed = new HashSet<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static int current;
        static int next = -1;
        static AsyncOperation loading;
        static int frame;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Routine : Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float until;
            public int after;
        }

        public static void Register(int index, string name, Action build) => scenes[index] = (name, build);
        public static string sceneName => scenes[current].name;

        /// <summary>
        /// Replaces the current scene with a new one built by its registered method.
        /// </summary>
        public static void Load(int index)
        {
            objects.Clear();
            routines.Clear();
            touching.Clear();
            current = index;
            next = -1;
            scenes[index].build();
            if (loading != null)
                loading.isDone = true;
            loading = null;
        }

        internal static AsyncOperation Request(string name, AsyncOperation operation = null)
        {
            next = scenes.First(s => s.Value.name == name).Key;
            return loading = operation;
        }

        internal static void Request(int index) => next = index;

        /// <summary>
        /// Keeps an object and its children out of the scene, for Instantiate to copy.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (var child in go.transform.children)
                Prefab(child.gameObject);
            return go;
        }

        public static T[] FindAll<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.all).OfType<T>().ToArray();

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameLength); i > 0 && !quit; i--)
                Frame();
        }

        /// <summary>
        /// One frame: Start, Update, coroutines, LateUpdate, FixedUpdate, contacts, then the
        /// destroyed objects leave and a requested scene loads.
        /// </summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = frameLength * Time.timeScale;
            Time.time += Time.deltaTime;
            var behaviours = objects.SelectMany(o => o.all).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => b.isActiveAndEnabled && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            Each(behaviours, "Update");
            foreach (var r in routines.ToList())
            {
                if (!r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (r.after < frame && r.until <= Time.time)
                    Step(r);
            }
            Each(behaviours, "LateUpdate");
            // FixedUpdate runs once per frame, after LateUpdate and with the frame's deltaTime. In
            // Unity it runs on its own fixed step before Update, zero or more times a frame.
            Each(behaviours, "FixedUpdate");
            Contacts();
            foreach (var go in doomed)
                Remove(go);
            doomed.Clear();
            Input.EndFrame();
            if (next >= 0)
                Load(next);
        }

        internal static void Step(Routine r)
        {
            routines.Remove(r);
            if (!Call(() => r.body.MoveNext()))
                return;
            r.after = frame;
            r.until = Time.time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }

        internal static void Stop(Coroutine r) => routines.Remove((Routine)r);

        static void Each(List<MonoBehaviour> behaviours, string message)
        {
            foreach (var b in behaviours.Where(b => b.isActiveAndEnabled))
                Send(b, message);
        }

        static void Remove(GameObject go)
        {
            go.transform.parent = null;
            Prefab(go);
            routines.RemoveAll(r => r.owner.gameObject == go);
        }

        /// <summary>
        /// Objects whose boxes begin to overlap get OnTriggerEnter when either is a trigger, else
        /// OnCollisionEnter; once per pair until they part.
        /// </summary>
        static void Contacts()
        {
            // These boxes are aligned to the axes and ignore rotation and scale, no Rigidbody is
            // needed for any message, and nothing pushes the objects apart. Unity's physics uses
            // the collider's real shape and sends these messages only when a Rigidbody is
            // involved.
            var colliders = FindAll<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position, s = a.size + b.size;
                    if (Math.Abs(d.x) * 2 >= s.x || Math.Abs(d.y) * 2 >= s.y || Math.Abs(d.z) * 2 >= s.z)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    SendAll(a.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision { gameObject = b.gameObject });
                    SendAll(b.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : new Collision { gameObject = a.gameObject });
                }
            }
            touching = now;
        }

        static void SendAll(GameObject go, string message, object argument)
        {
            foreach (var b in go.all.OfType<MonoBehaviour>().ToList())
                Send(b, message, argument);
        }

        /// <summary>
        /// Calls a script's message method, private ones included; an error is written, as the
        /// engine logs it, and the frame goes on.
        /// </summary>
        static void Send(MonoBehaviour b, string message, params object[] arguments)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, arguments.Select(a => a.GetType()).ToArray(), null);
            if (method != null)
                Call(() => method.Invoke(b, arguments));
        }

        public static bool Call(Func<object> action)
        {
            try
            {
                return action() is true;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine((e as TargetInvocationException)?.InnerException ?? e);
                return false;
            }
        }

        /// <summary>
        /// What is on screen: the scene, the active UI objects with their texts and slider values,
        /// and the sound playing.
        /// </summary>
        public static string Describe()
        {
            var screen = new StringBuilder("scene " + sceneName + "\n");
            foreach (var o in objects.Where(o => o.activeInHierarchy && o.transform is RectTransform))
            {
                screen.Append("  " + o.name);
                if (o.GetComponent<Text>() != null)
                    screen.Append(": " + o.GetComponent<Text>().text);
                if (o.GetComponent<Slider>() != null)
                    screen.Append(": " + o.GetComponent<Slider>().value.ToString("0%"));
                screen.Append("\n");
            }
            foreach (var a in FindAll<AudioSource>().Where(a => a.isPlaying && a.volume > 0 && a.played.Count > 0))
                screen.Append("  sound " + a.gameObject.name + ": " + a.played.Last()?.name + (a.mute ? " (muted)" : "") + "\n");
            return screen.Append(AudioListener.pause ? "  all sound paused\n" : "").ToString();
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    /// <summary>
    /// Set by the host: a key is down for one frame, the mouse button is held with the axis values.
    /// </summary>
    public static class Input
    {
        public static Vector3 acceleration;
        public static bool mouseHeld;
        public static float mouseX, mouseY;
        static bool mouseWasHeld;
        static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static void Press(KeyCode key) => down.Add(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// The button number is ignored, so a press counts as any button, whereas Unity tells the
        /// buttons apart.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => mouseHeld && !mouseWasHeld;
        public static bool GetMouseButton(int button) => mouseHeld;
        /// <summary>
        /// The axes return the values that drag set for as long as they stay set. Unity's Mouse X
        /// and Mouse Y give the mouse's movement during the last frame.
        /// </summary>
        public static float GetAxis(string axis) => axis == "Mouse X" ? mouseX : axis == "Mouse Y" ? mouseY : 0;

        internal static void EndFrame()
        {
            down.Clear();
            mouseWasHeld = mouseHeld;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static int loadedLevel => Engine.current;
        public static void LoadLevel(int index) => Engine.Request(index);
        public static void LoadLevel(string name) => Engine.Request(name);
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
        public static void Quit() => Engine.quit = true;
    }

    public class AsyncOperation
    {
        public bool isDone;
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine
    {
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Saved in a file, so that a later start finds them; Open points them at another file.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, int> values;

        public static void Open(string file)
        {
            path = file;
            values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            // Each SetInt writes the whole file at once, whereas Unity keeps changes in memory
            // until PlayerPrefs.Save or the application quits.
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string name) => Engine.Request(name, new AsyncOperation());
    }
}
