// Stand-in for the Unity engine's object model, life cycle, time, scenes and stored prefs: a plain
// frame loop that lets the scripts run on .NET. It is not Unity; the host (example/) drives it
// through EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal bool destroyed;

        /// <summary>
        /// Only GameObjects are handled, destroyed at once along with their children. A component
        /// passed in is ignored, whereas Unity removes components too and destroys at the end of
        /// the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                EngineHost.DestroyObject(go);
            }
        }

        /// <summary>
        /// Returns the bare name, where Unity appends the type in parentheses.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only sets the flag; Unity would also run OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script)
            {
                EngineHost.AddScript(script);
            }
            return component;
        }

        /// <summary>
        /// Tags are never checked against a defined list, so an undefined tag gives null here,
        /// unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string value)
        {
            return EngineHost.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public override string ToString()
        {
            return gameObject.name;
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field: moving a parent leaves its children's positions unchanged, unlike Unity's
        /// world position.
        /// </summary>
        public Vector3 position;
        public Vector3 eulerAngles;

        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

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

        public int childCount { get { return children.Count; } }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
            {
                throw new UnityException("Transform child out of bounds");
            }
            return children[index];
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles = eulerAngles + eulers;
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it runs no OnEnable or OnDisable as it would in Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.invokes.Add(new EngineHost.Invocation { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            EngineHost.coroutines.Add(coroutine);
            EngineHost.Step(coroutine);
            return coroutine;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int resumeFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; internal set; }
        /// <summary>
        /// Each frame counts as a fixed 0.02 s scaled by timeScale, rather than the measured frame
        /// time Unity uses.
        /// </summary>
        public static float deltaTime { get { return EngineHost.FrameSeconds * timeScale; } }
        public static float fixedDeltaTime { get { return EngineHost.FrameSeconds; } }
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
        /// <summary>
        /// Reads 0.9 from the start until the load finishes, where Unity climbs toward 0.9 while
        /// loading.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0.9f; } }

        internal int sceneIndex;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            AsyncOperation operation = new AsyncOperation { sceneIndex = index };
            EngineHost.loads.Add(operation);
            return operation;
        }

        public static void LoadLevelAdditive(string name)
        {
            EngineHost.BuildScene(EngineHost.scenes.First(s => s.name == name));
        }

        /// <summary>
        /// Only prints the address instead of opening it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory for one run only, where Unity's PlayerPrefs are saved between runs.
        /// </summary>
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// The host's side of the stand-in: registers the scenes, loads them and runs frames.
    /// </summary>
    public static class EngineHost
    {
        public const float FrameSeconds = 0.02f;

        internal class Invocation
        {
            internal MonoBehaviour target;
            internal string method;
            internal float due;
            internal float rate;
        }

        internal class Scene
        {
            internal int index;
            internal string name;
            internal Action build;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly List<Scene> scenes = new List<Scene>();
        private static int building;
        private static int frameCount;

        public static event Action<int, string> sceneLoaded;

        public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }
        public static IEnumerable<MonoBehaviour> Scripts { get { return scripts.ToList(); } }
        public static IDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

        /// <summary>Forgets every scene, object, pref and timer, as a new run of the game.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
            {
                DestroyObject(go);
            }
            loads.Clear();
            scenes.Clear();
            PlayerPrefs.values.Clear();
            Time.time = 0f;
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
        }

        /// <summary>Registers how to build a scene; an index below 0 gives it a name only.</summary>
        public static void RegisterScene(int index, string name, Action build)
        {
            scenes.Add(new Scene { index = index, name = name, build = build });
        }

        public static string SceneName(int index)
        {
            return scenes.First(s => s.index == index).name;
        }

        public static void LoadScene(int index)
        {
            foreach (GameObject go in objects.Where(o => !o.persistent).ToList())
            {
                DestroyObject(go);
            }
            Application.loadedLevel = index;
            BuildScene(scenes.First(s => s.index == index));
        }

        internal static void BuildScene(Scene scene)
        {
            int first = scripts.Count;
            building++;
            scene.build();
            building--;
            sceneLoaded?.Invoke(scene.index, scene.name);
            foreach (MonoBehaviour script in scripts.Skip(first).ToList())
            {
                Awake(script);
            }
        }

        internal static void AddScript(MonoBehaviour script)
        {
            scripts.Add(script);
            if (building == 0)
            {
                Awake(script);
            }
        }

        internal static void DestroyObject(GameObject go)
        {
            for (int i = go.transform.childCount - 1; i >= 0; i--)
            {
                DestroyObject(go.transform.GetChild(i).gameObject);
            }
            go.transform.parent = null;
            go.destroyed = true;
            go.SetActive(false);
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            scripts.RemoveAll(s => s.destroyed);
            invokes.RemoveAll(i => i.target.destroyed);
            coroutines.RemoveAll(c => c.owner.destroyed);
        }

        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? objects.FirstOrDefault(o => o.name == name);
        }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameSeconds);
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frameCount++;
            Time.time += Time.deltaTime;

            AsyncOperation load = loads.FirstOrDefault(l => l.allowSceneActivation);
            if (load != null)
            {
                loads.Clear();
                LoadScene(load.sceneIndex);
                load.isDone = true;
            }

            List<MonoBehaviour> running = scripts.Where(s => !s.destroyed && s.gameObject.activeInHierarchy).ToList();
            foreach (MonoBehaviour script in running)
            {
                Awake(script);
            }
            foreach (MonoBehaviour script in running.Where(s => s.enabled && !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in running.Where(s => s.enabled && !s.destroyed))
            {
                // FixedUpdate runs once per frame for each script, directly before that script's
                // Update. Unity runs every FixedUpdate step, zero or several per frame, before any
                // Update.
                Call(script, "FixedUpdate");
                Call(script, "Update");
            }

            foreach (Invocation invocation in invokes.Where(i => i.due <= Time.time).ToList())
            {
                if (invocation.rate < 0)
                {
                    invokes.Remove(invocation);
                }
                else
                {
                    invocation.due += Math.Max(invocation.rate, FrameSeconds);
                }
                if (!invocation.target.destroyed && !Call(invocation.target, invocation.method))
                {
                    Debug.Log("Trying to Invoke method: " + invocation.target.GetType().Name + "." + invocation.method + " couldn't be called.");
                }
            }

            foreach (Coroutine coroutine in coroutines.Where(c => c.resumeAt <= Time.time && c.resumeFrame <= frameCount).ToList())
            {
                if (!coroutine.owner.destroyed)
                {
                    Step(coroutine);
                }
            }
        }

        internal static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
            }
            else
            {
                coroutine.resumeFrame = frameCount + 1;
                coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
            }
        }

        private static void Awake(MonoBehaviour script)
        {
            if (!script.awoken && script.gameObject.activeInHierarchy)
            {
                script.awoken = true;
                Call(script, "Awake");
            }
        }

        private static bool Call(MonoBehaviour script, string methodName)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
            return true;
        }
    }
}
