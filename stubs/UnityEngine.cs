// Stand-in for the part of the Unity engine (UnityEngine) that the scripts call, with a frame loop
// of its own (Engine) that does the player's part: it is not Unity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        List<(IEnumerator routine, float at)> waiting = new List<(IEnumerator, float)>();

        public void StartCoroutine(IEnumerator routine)
        {
            // A yield of anything but WaitForSeconds resumes at the next Resume, which can fall in
            // the same frame, whereas Unity waits a frame. Unity's StartCoroutine returns a
            // Coroutine; this one returns nothing.
            if (routine.MoveNext())
                waiting.Add((routine, Engine.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }

        internal void Resume()
        {
            foreach (var w in waiting.Where(w => Engine.time >= w.at).ToList())
            {
                waiting.Remove(w);
                StartCoroutine(w.routine);
            }
        }

        // Awake, Start and Update are private in the scripts, so they are called by name.
        internal void Call(string name) =>
            GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class GameObject
    {
        List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject()
        {
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake of an added script waits for the next Engine frame here, whereas Unity calls
            // it at once for an active object.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        internal IEnumerable<MonoBehaviour> scripts => components.OfType<MonoBehaviour>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal List<Transform> children = new List<Transform>();
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once set, whereas Unity's turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Sprite { }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)System.Math.Floor(f);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// Runs frames as the player does: a pending scene load, then Awake of each new script of an
    /// active object, Start before its first Update, Update, then the coroutines whose wait is over.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static float time;

        public static void Frame(float deltaTime = .02f)
        {
            SceneManager.Apply();
            Time.deltaTime = deltaTime;
            time += deltaTime;
            var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.scripts).ToList();
            foreach (var s in scripts.Where(s => !s.awoken)) { s.awoken = true; s.Call("Awake"); }
            foreach (var s in scripts.Where(s => !s.started)) { s.started = true; s.Call("Start"); }
            foreach (var s in scripts) s.Call("Update");
            foreach (var s in scripts) s.Resume();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < System.Math.Round(seconds / .02f); i++) Frame();
        }
    }
}
