// Stand-in for the Unity engine: the frame loop and scene loading that Unity runs, driven by the host, with time, input and the log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// What builds each scene, by name; the host registers them.
        /// </summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string Scene;
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        internal static string pending;
        internal static double now;

        public static IReadOnlyList<GameObject> Objects => live;
        public static GameObject Find(string name) => live.Find(o => o.name == name);

        /// <summary>
        /// Every object of the current scene goes and the named scene is built.
        /// </summary>
        public static void Load(string name)
        {
            live.Clear();
            destroyed.Clear();
            invokes.Clear();
            touching.Clear();
            Scene = name;
            Console.WriteLine("[scene] " + name);
            Scenes[name]();
        }

        static IEnumerable<MonoBehaviour> Scripts() => live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>
        /// One frame: Start, a UI click if the host gives one, Update, due Invokes, trigger enters, destroys,
        /// then a pending scene load.
        /// </summary>
        public static void Frame(Action click = null)
        {
            now += Time.deltaTime;
            List<MonoBehaviour> fresh;
            while ((fresh = Scripts().Where(m => !m.started).ToList()).Count > 0)
            {
                foreach (var m in fresh)
                {
                    m.started = true;
                    m.Call("Start");
                }
            }
            click?.Invoke();
            foreach (var m in Scripts()) m.Call("Update");
            foreach (var i in invokes.Where(i => i.due <= now).ToList())
            {
                invokes.Remove(i);
                if (live.Contains(i.target.gameObject)) i.target.Call(i.method);
            }
            Triggers();
            live.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            if (pending != null)
            {
                var name = pending;
                pending = null;
                Load(name);
            }
        }

        /// <summary>
        /// Sends OnTriggerEnter2D to every script of both objects when two colliders' boxes begin to overlap.
        /// </summary>
        static void Triggers()
        {
            var boxes = live.Where(o => !destroyed.Contains(o)).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            var overlaps = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Vector3 a = boxes[i].transform.position, b = boxes[j].transform.position;
                    if (Math.Abs(a.x - b.x) * 2 >= boxes[i].size.x + boxes[j].size.x || Math.Abs(a.y - b.y) * 2 >= boxes[i].size.y + boxes[j].size.y) continue;
                    var pair = (boxes[i].gameObject, boxes[j].gameObject);
                    overlaps.Add(pair);
                    if (touching.Contains(pair)) continue;
                    foreach (var m in pair.Item1.components.OfType<MonoBehaviour>().ToList()) m.Call("OnTriggerEnter2D", boxes[j]);
                    foreach (var m in pair.Item2.components.OfType<MonoBehaviour>().ToList()) m.Call("OnTriggerEnter2D", boxes[i]);
                }
            }
            touching = overlaps;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Seconds of one frame, set by the host.
        /// </summary>
        public static float deltaTime = 1f / 60;
    }

    public enum KeyCode { A, D, S, W, Space, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        /// <summary>
        /// What the host says is held, newly pressed and clicked in this frame.
        /// </summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static bool mouseDown;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool anyKeyDown => down.Count > 0 || mouseDown;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene is loaded at the end of this frame.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}
