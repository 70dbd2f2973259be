// Stand-in for the Unity engine: its object model and its player loop, with only what the scripts
// in src/ call. It is not the engine. Members marked "host:" are not Unity's; example/ drives the
// engine through them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        /// <summary>
        /// Destroy takes effect at once here, removing the object before the call returns; Unity
        /// waits until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.Remove();
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// No OnEnable or OnDisable is sent here, where Unity would send one on a change.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        /// <summary>
        /// Searches inactive children too, where Unity's GetComponentInChildren skips inactive
        /// objects unless asked to include them.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                found ??= child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        // host: builds the scene. A RectTransform takes the plain Transform's place, as on a UI object.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform newTransform)
            {
                components.Remove(transform);
                transform = newTransform;
            }
            components.Add(component);
            return component;
        }

        // host: finds a shown object by name.
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        internal void Remove()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            components.ForEach(c => c.destroyed = true);
            transform.children.ToList().ForEach(child => child.gameObject.Remove());
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() where T : class => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // host: sets the parent; the world position stays.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform GetChild(int index) => children[index];
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 0.02 every step, for Update as for FixedUpdate; Unity's deltaTime in Update
        /// follows the real frame time.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
    }

    public static class Application
    {
        public static void Quit() => Engine.HasQuit = true;
    }

    // host: the player loop, one fixed step at a time, and what the stand-ins report to the host.
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int? sceneToLoad;
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static Action[] scenes;
        private static int frame;

        // host: names of the sounds played, and the ads shown, since the host last cleared them.
        public static readonly List<string> Sounds = new List<string>();
        public static int Ads;
        // host: set by Application.Quit.
        public static bool HasQuit;

        // host: starts the player as a phone would: scene 0 is loaded and runs its first step.
        public static void Boot(params Action[] sceneBuilders)
        {
            scenes = sceneBuilders;
            frame = 0;
            HasQuit = false;
            Sounds.Clear();
            Ads = 0;
            Input.Reset();
            sceneToLoad = 0;
            Step();
        }

        public static void Step()
        {
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                objects.ToList().ForEach(o => o.Remove());
                routines.Clear();
                touching.Clear();
                scenes[index]();
            }
            Time.time = ++frame * Time.deltaTime;
            // Only Start is sent on an object's first step; Awake and OnEnable are never sent,
            // unlike Unity.
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            // FixedUpdate runs exactly once per step, where Unity may run it zero or several times
            // in a frame.
            Behaviours().ForEach(b => Send(b, "FixedUpdate"));
            Simulate();
            if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && Camera.main != null)
            {
                Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Colliders().Where(c => c.Overlaps(point, new Vector2(0, 0))).ToList().ForEach(c => Send(c.gameObject, "OnMouseDown"));
            }
            Behaviours().ForEach(b => Send(b, "Update"));
            foreach (Routine routine in routines.ToList())
            {
                if (Time.time + 0.0001f >= routine.resumeAt || routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                    Resume(routine);
                }
            }
            Input.EndStep();
        }

        // Runs a coroutine to its next yield; it waits there until its time, unless its object goes.
        internal static void Resume(Routine routine)
        {
            if (!routine.owner.destroyed && routine.owner.gameObject.activeInHierarchy && routine.body.MoveNext())
            {
                routine.resumeAt = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : Time.deltaTime);
                routines.Add(routine);
            }
        }

        private static IEnumerable<GameObject> Active() => objects.Where(o => o.activeInHierarchy).ToList();
        private static List<MonoBehaviour> Behaviours() => Active().SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
        private static List<Collider2D> Colliders() => Active().SelectMany(o => o.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();

        private static void Send(GameObject target, string message, object argument = null) => target.GetComponents<MonoBehaviour>().ToList().ForEach(b => Send(b, message, argument));

        // Calls a message method by name, private ones too, as Unity does.
        private static void Send(MonoBehaviour behaviour, string message, object argument = null)
        {
            if (behaviour.destroyed || !behaviour.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!messages.TryGetValue((behaviour.GetType(), message), out MethodInfo method))
            {
                method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[(behaviour.GetType(), message)] = method;
            }
            object[] arguments = method?.GetParameters().Length == 1 ? new[] { argument } : null;
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        // Moves each body by its own velocity in world space, parents first, then sends the contact
        // messages of each pair that began to overlap in this step.
        private static void Simulate()
        {
            List<Rigidbody2D> bodies = Active().SelectMany(o => o.GetComponents<Rigidbody2D>()).OrderBy(b => Depth(b.transform)).ToList();
            List<Vector3> moved = bodies.Select(b => b.Integrate()).ToList();
            for (int i = 0; i < bodies.Count; i++)
            {
                bodies[i].transform.position = moved[i];
            }
            List<Collider2D> colliders = Colliders();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Only the Enter messages are sent; Unity also sends Stay and Exit messages,
                    // which never come here.
                    if ((a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) || !a.Overlaps(b.transform.position, b.size) || !now.Add((a, b)) || touching.Contains((a, b)))
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                        Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
                    }
                }
            }
            touching = now;
        }

        private static int Depth(Transform transform) => transform.parent == null ? 0 : 1 + Depth(transform.parent);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is built anew at the start of the next step, in place of every object of the old one.
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }
}
