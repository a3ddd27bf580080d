// Stand-in for the Unity engine (UnityEngine), which no registry serves: only the members that src/
// and the example host call. Engine.cs runs them frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }
        internal virtual bool alive => !destroyed;

        /// <summary>False for null and for a destroyed object, as in Unity.</summary>
        public static implicit operator bool(Object o) => !(o is null) && o.alive;

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Clone(null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.localRotation = rotation;
            Engine.AwakeActive();
            return clone;
        }

        /// <summary>
        /// Only a GameObject is accepted, and a component throws InvalidCastException here. Unity,
        /// given a component, keeps that component's whole object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).persistent = true;

        /// <summary>
        /// The same cast applies here. Unity's DestroyImmediate removes only the component when it
        /// is given one.
        /// </summary>
        public static void DestroyImmediate(Object obj) => Engine.Destroy((GameObject)obj);
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted. Unity throws when a tag the project does not define is set.
        /// </summary>
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Deactivating calls no OnDisable and activating calls no OnEnable, unlike Unity.
        /// Activating only wakes behaviours that are not yet awake.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.AwakeActive();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>This object's components first, then its children's, depth first.</summary>
        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        /// <summary>
        /// Only an exact name matches. Unity also resolves paths containing "/".
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Calls the method, public or not, on each component that has it.</summary>
        public void SendMessage(string methodName, object value = null,
            SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                received |= Engine.Call(c, methodName, args);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject clone = new GameObject(name) { tag = tag, active = active };
            clone.transform.parent = parent;
            clone.transform.position = transform.position;
            clone.transform.localRotation = transform.localRotation;
            foreach (Component c in components.Skip(1))
            {
                // MemberwiseClone copies the fields as they stand, the awoken and started flags
                // included. References to the original's children still point at the original's
                // children, whereas Unity redirects them to the clone and gives each clone its own
                // Awake and Start.
                Component copy = c.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(clone.transform);
            }
            return clone;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool alive => gameObject.alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public int childCount => children.Count;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        /// <summary>
        /// This starts even on an inactive object and returns nothing. Unity returns a Coroutine
        /// and refuses to start one on an inactive object.
        /// </summary>
        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Debug.Log(gameObject.name + " animator trigger " + name);
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Play only sets isPlaying, and nothing is heard.
        /// </summary>
        public void Play() => isPlaying = true;

        public void Pause() => isPlaying = false;
    }

    public class AudioListener : Behaviour { }

    /// <summary>Kept in memory for the run, in Engine.prefs.</summary>
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue = 0) =>
            Engine.prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0) =>
            Engine.prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

        public static string GetString(string key, string defaultValue = "") =>
            Engine.prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetInt(string key, int value) => Engine.prefs[key] = value;

        public static void SetFloat(string key, float value) => Engine.prefs[key] = value;

        public static void SetString(string key, string value) => Engine.prefs[key] = value;

        public static bool HasKey(string key) => Engine.prefs.ContainsKey(key);
    }

    public static class Application
    {
        /// <summary>
        /// These are fixed values, whereas Unity reports the project's own settings.
        /// </summary>
        public static string version => "1.0";
        public static string identifier => "com.example.driving";

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>From min up to max, max left out.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString());

        public static void LogError(object message) => Engine.Log("Error: " + message);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity => new Quaternion { w = 1 };

        public override string ToString() => "(" + x + ", " + y + ", " + z + ", " + w + ")";
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName, null);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.RequestLoad(sceneName, operation);
            return operation;
        }
    }
}

// Imported by src/, which uses nothing from them.
namespace UnityEngine.UI { }
namespace UnityEngine.Analytics { }
