// Stand-in for the Unity engine's runtime: the loaded objects, scene loads, the frame loop (Awake,
// Start, Update), coroutines, PlayerPrefs' store and the log. The example host registers one builder
// per scene and runs the game one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Scene builders by name: each creates and wires that scene's objects.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>The objects in the scene and those kept on load, in creation order; no prefabs.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
        public static readonly List<string> log = new List<string>();
        public static string activeScene;
        public static bool quit;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double until;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static string pendingScene;
        static AsyncOperation pendingLoad;
        static bool loading;
        static int frame;
        static double time;

        public static void Log(string message)
        {
            log.Add(message);
            Console.WriteLine(message);
        }

        /// <summary>Takes the object and its children out of the scene, for Instantiate to copy.</summary>
        public static GameObject Prefab(GameObject original)
        {
            foreach (Transform t in original.GetComponentsInChildren<Transform>())
            {
                objects.Remove(t.gameObject);
            }
            return original;
        }

        /// <summary>A clean start: no objects, no PlayerPrefs, no log.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray())
            {
                Destroy(g);
            }
            // PlayerPrefs exist only in this dictionary. They are cleared here and lost when the
            // process ends, whereas Unity keeps them on disk across runs.
            prefs.Clear();
            log.Clear();
            routines.Clear();
            pendingScene = null;
            pendingLoad = null;
            activeScene = null;
            quit = false;
            Time.timeScale = 1;
        }

        public static void Frame(float seconds)
        {
            frame++;
            if (pendingScene != null)
            {
                if (pendingLoad != null && pendingLoad.progress < 0.9f)
                {
                    pendingLoad.progress = Math.Min(0.9f, pendingLoad.progress + 0.3f);
                }
                else
                {
                    Load();
                }
            }
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                if (Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            // Only Start and Update are called. Unlike Unity there is no FixedUpdate, LateUpdate,
            // OnEnable or OnDisable, so such methods in game scripts never run.
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                if (Runs(b))
                {
                    Call(b, "Update");
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                // A routine is dropped only when its owner is destroyed. Unity also stops an
                // object's coroutines when the object is deactivated, but here they keep running.
                if (!r.owner)
                {
                    routines.Remove(r);
                }
                else if (r.frame < frame && Ready(r.steps.Current, r.until))
                {
                    routines.Remove(r);
                    Step(r);
                }
            }
        }

        internal static void RequestLoad(string sceneName, AsyncOperation operation)
        {
            pendingScene = sceneName;
            pendingLoad = operation;
        }

        static void Load()
        {
            string sceneName = pendingScene;
            AsyncOperation operation = pendingLoad;
            pendingScene = null;
            pendingLoad = null;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.persistent).ToArray())
            {
                Destroy(g);
            }
            activeScene = sceneName;
            Log("Scene loaded: " + sceneName);
            loading = true;
            try
            {
                scenes[sceneName]();
            }
            finally
            {
                loading = false;
            }
            AwakeActive();
            if (operation != null)
            {
                operation.progress = 1;
                operation.isDone = true;
            }
        }

        /// <summary>Awake for every behaviour in the scene that is active and not yet awake.</summary>
        internal static void AwakeActive()
        {
            if (loading)
            {
                return;
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b && !b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
        }

        /// <summary>
        /// Destruction is immediate and calls no OnDestroy, whereas Unity calls OnDestroy on each
        /// destroyed behaviour.
        /// </summary>
        internal static void Destroy(GameObject g)
        {
            g.transform.parent = null;
            foreach (Transform t in g.GetComponentsInChildren<Transform>())
            {
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
            }
        }

        static MonoBehaviour[] Behaviours() =>
            objects.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().ToArray();

        static bool Runs(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) =>
            Step(new Routine { owner = owner, steps = steps });

        /// <summary>Runs the coroutine to its next yield and keeps it while it has more.</summary>
        static void Step(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                return;
            }
            r.frame = frame;
            if (r.steps.Current is WaitForSeconds wait)
            {
                r.until = time + wait.seconds;
            }
            routines.Add(r);
        }

        static bool Ready(object yielded, double until)
        {
            if (yielded is WaitForSeconds)
            {
                return time >= until;
            }
            if (yielded is AsyncOperation operation)
            {
                return operation.isDone;
            }
            return true;
        }

        /// <summary>Calls the named method, public or not, when the target has one taking these arguments.</summary>
        internal static bool Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Throw(e.InnerException);
            }
            return true;
        }
    }
}
