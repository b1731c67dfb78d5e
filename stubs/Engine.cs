// Stands in for the engine's player loop: wakes scripts, runs frames, timers, coroutines, destroys and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const float frame = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static bool building;
        internal static double clock;

        internal class Timer
        {
            public MonoBehaviour owner;
            public double due;
            public string method;
            public IEnumerator routine;
        }

        /// <summary>
        /// One frame: Start, FixedUpdate, bodies moved, Update, due invokes and coroutines, destroys, a pending load.
        /// </summary>
        internal static void Frame()
        {
            // Every frame lasts a fixed 0.02 s scaled by timeScale. Unity's frame time is instead
            // measured from real elapsed time.
            Time.deltaTime = frame * Time.timeScale;
            clock += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Each(m => { if (!m.started) { m.started = true; Send(m, "Start"); } });
            // FixedUpdate runs exactly once per frame here, even at a time scale of 0. Unity may
            // run it zero or several times a frame and skips it while time is stopped.
            Each(m => Send(m, "FixedUpdate"));
            foreach (GameObject go in objects.Where(o => o.activeInHierarchy && o.GetComponent<Rigidbody>() != null).ToList())
            {
                go.transform.position += go.GetComponent<Rigidbody>().velocity * Time.deltaTime;
            }
            Each(m => Send(m, "Update"));
            foreach (Timer t in timers.Where(t => t.due <= clock + 1e-6).ToList())
            {
                if (!timers.Remove(t)) continue;
                if (t.routine != null) Resume(t.owner, t.routine);
                else Send(t.owner, t.method);
            }
            foreach (GameObject go in doomed.ToList()) Remove(go);
            doomed.Clear();
            SceneManager.LoadPending();
        }

        static void Each(Action<MonoBehaviour> act)
        {
            foreach (GameObject go in objects.ToList())
            {
                foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
                {
                    if (m.live) act(m);
                }
            }
        }

        /// <summary>
        /// Calls a script's message by name, whatever its access; an error is printed as the engine's console would.
        /// </summary>
        internal static void Send(MonoBehaviour m, string message, params object[] args)
        {
            MethodInfo method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(m, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("error in " + m.GetType().Name + "." + message + ": " + e.InnerException.Message);
            }
        }

        internal static void Resume(MonoBehaviour m, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                timers.Add(new Timer { owner = m, due = clock + (wait == null ? 0 : wait.seconds), routine = routine });
            }
        }

        internal static void Wake(GameObject go)
        {
            if (building) return;
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) Refresh(m);
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        /// <summary>
        /// Awake once the object is first active, then OnEnable or OnDisable on each change; going inactive stops its coroutines.
        /// </summary>
        internal static void Refresh(MonoBehaviour m)
        {
            if (m == null || building || !objects.Contains(m.gameObject)) return;
            bool active = m.gameObject.activeInHierarchy;
            if (active && !m.awoken)
            {
                m.awoken = true;
                Send(m, "Awake");
            }
            bool live = active && m.enabled;
            if (live == m.live) return;
            m.live = live;
            if (!active) timers.RemoveAll(t => t.owner == m && t.routine != null);
            Send(m, live ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// The scene's top objects, in build order.
        /// </summary>
        internal static List<GameObject> Roots()
        {
            return objects.Where(o => o.transform.parent == null).ToList();
        }

        internal static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
            {
                if (m.live)
                {
                    m.live = false;
                    Send(m, "OnDisable");
                }
                if (m.awoken) Send(m, "OnDestroy");
                timers.RemoveAll(t => t.owner == m);
            }
            objects.Remove(go);
            go.transform.Attach(null);
        }

        /// <summary>
        /// A fresh start: no scene, no saved values, time and sound as at launch.
        /// </summary>
        internal static void Reset()
        {
            foreach (GameObject go in Roots()) Remove(go);
            timers.Clear();
            doomed.Clear();
            clock = 0;
            Time.timeScale = 1;
            Time.timeSinceLevelLoad = 0;
            PlayerPrefs.values.Clear();
            AudioListener.pause = false;
            AudioListener.volume = 1;
            Application.quitRequested = false;
            admob.Admob.instance = null;
            SceneManager.loaded = -1;
        }
    }
}
