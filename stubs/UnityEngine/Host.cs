// The host's part of the engine stand-in, in this one place: what a host program (the example or a
// test) needs to build scenes and step frames. The scripts never call it. Order as in the engine:
// a built scene wakes its active objects (Awake, then OnEnable); each frame runs Start once before
// a script's first Update, then Update, Invoke timers, coroutines and LateUpdate; timers and
// WaitForSeconds count scaled time; a scene load happens at the end of the frame and keeps only
// DontDestroyOnLoad objects. Saved values stay in memory unless the host gives them a file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Script methods are found by name through reflection, so a script that lacks a method is
    /// skipped. An exception thrown inside a script method is printed and the frame goes on. Load
    /// holds off waking while a scene's build runs, then wakes each new root object and, through
    /// it, its children, so Awake always sees the whole scene built.
    /// </summary>
    public static class Host
    {
        public class Scene
        {
            public string name;
            public Action build;
        }

        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float due;
            public int frame;
        }

        public static readonly List<Scene> scenes = new List<Scene>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> log = new List<string>();
        public static bool quit;

        internal static readonly List<Timer> invokes = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static int? pending;
        static bool building;
        static int frames;

        public static IEnumerable<Component> Components
        {
            get { return objects.SelectMany(go => go.components).ToArray(); }
        }

        public static IEnumerable<KeyValuePair<string, object>> Prefs
        {
            get { return PlayerPrefs.values; }
        }

        // The file the saved values are kept in between runs, where a host gives one: one value a
        // line, "int", "float" or "string", the key, then the value.
        public static string prefsFile;

        public static void ReadPrefs()
        {
            if (prefsFile == null || !File.Exists(prefsFile))
                return;
            foreach (string line in File.ReadAllLines(prefsFile))
            {
                string[] parts = line.Split(' ', 3);
                PlayerPrefs.values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
                    : parts[0] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
            }
        }

        internal static void WritePrefs()
        {
            if (prefsFile == null)
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(prefsFile));
            File.WriteAllLines(prefsFile, PlayerPrefs.values.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string")
                + " " + p.Key + " " + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        public static void Print(string line)
        {
            Console.WriteLine(line);
            log.Add(line);
        }

        // Forgets every object, saved value and timer: a new install of the game.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                Destroy(go);
            PlayerPrefs.values.Clear();
            invokes.Clear();
            routines.Clear();
            log.Clear();
            Gizmos.drawn.Clear();
            Time.timeScale = 1;
            Time.time = 0;
            AudioListener.volume = 1;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Input.pressed = null;
            pending = null;
            quit = false;
        }

        public static void Load(string name)
        {
            Load(scenes.FindIndex(s => s.name == name));
        }

        public static void Load(int index)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keep)
                    Destroy(go);
            Application.loadedLevel = index;
            Print("scene: " + scenes[index].name);
            int first = objects.Count;
            building = true;
            scenes[index].build();
            building = false;
            foreach (GameObject go in objects.Skip(first).ToArray())
                if (go.transform.parent == null)
                    Wake(go, true);
        }

        public static void Press(KeyCode key)
        {
            Input.pressed = key;
        }

        public static void Frame(float seconds)
        {
            frames++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour m in Scripts())
                if (!m.started && Live(m))
                {
                    m.started = true;
                    if (Call(m, "Start") is IEnumerator routine)
                        Run(m, routine);
                }
            Each("Update");
            foreach (Timer t in invokes.ToArray())
                if (t.owner.destroyed || Time.time >= t.due)
                {
                    invokes.Remove(t);
                    if (!t.owner.destroyed)
                        Call(t.owner, t.method);
                }
            foreach (Routine r in routines.ToArray())
                if (!r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (frames > r.frame && Time.time >= r.due)
                    Step(r);
            Each("LateUpdate");
            Gizmos.drawn.Clear();
            Each("OnDrawGizmos");
            Input.pressed = null;
            if (pending != null)
            {
                int index = pending.Value;
                pending = null;
                Load(index);
            }
        }

        // Delivers a message such as OnTriggerEnter to every script on the object.
        public static void Send(GameObject go, string message, object argument)
        {
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray())
                Call(m, message, argument);
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
        }

        static bool Live(MonoBehaviour m)
        {
            return m.awoken && m.enabled && !m.destroyed && m.gameObject.activeInHierarchy;
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour m in Scripts())
                if (m.started && Live(m))
                    Call(m, message);
        }

        static object Call(MonoBehaviour m, string name, params object[] args)
        {
            MethodInfo method = m.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return null;
            try
            {
                return method.Invoke(m, args);
            }
            catch (TargetInvocationException e)
            {
                Print("exception in " + m.GetType().Name + "." + name + ": " + e.InnerException);
                return null;
            }
        }

        internal static void Wake(GameObject go, bool enabling)
        {
            if (building || !go.activeInHierarchy)
                return;
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (m.destroyed || !go.activeInHierarchy)
                    continue;
                if (!m.awoken)
                {
                    m.awoken = true;
                    Call(m, "Awake");
                    if (m.enabled)
                        Call(m, "OnEnable");
                }
                else if (enabling && m.enabled)
                    Call(m, "OnEnable");
            }
            foreach (Transform child in go.transform.children.ToArray())
                Wake(child.gameObject, enabling);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                {
                    routines.Remove(r);
                    return;
                }
            }
            catch (Exception e)
            {
                Print("exception in " + r.owner.GetType().Name + " coroutine: " + e);
                routines.Remove(r);
                return;
            }
            r.frame = frames;
            // Any yielded value other than WaitForSeconds, including a nested IEnumerator, waits
            // just one frame here; Unity runs a yielded coroutine to its end before going on.
            r.due = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        }

        /// <summary>
        /// Nothing is called on the way out here, while Unity sends OnDisable and OnDestroy to a
        /// destroyed object's scripts.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    Destroy(child.gameObject);
                foreach (Component c in go.components)
                    c.destroyed = true;
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
        }
    }
}
