// Stands in for the Unity engine: a plain replacement with only what the game's scripts and its start call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine {

    public class Object {
        public string name { get; set; }
        internal bool destroyed;

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b) {
            bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj) => ((GameObject)obj).Remove();

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;

        /// <summary>The components of type T on objects active in the hierarchy, in the order made.</summary>
        public static T[] FindObjectsOfType<T>() =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep;
        public Transform transform { get; }

        public GameObject(string name) {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Wake(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) {
            active = value;
            Engine.Wake(this);
        }

        /// <summary>This object and its active descendants, depth first, in child order.</summary>
        internal IEnumerable<GameObject> Tree() =>
            transform.children.Select(t => t.gameObject).Where(g => g.active).SelectMany(g => g.Tree()).Prepend(this);

        internal void Remove() {
            destroyed = true;
            Engine.objects.Remove(this);
            components.ForEach(c => c.destroyed = true);
            transform.children.ForEach(t => t.gameObject.Remove());
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() => gameObject.Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;

        public Transform parent {
            get => parentTransform;
            set {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class RectTransform : Transform { }

    public class MonoBehaviour : Component {
        internal bool awake, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine, false);

        /// <summary>Runs even if the object is deactivated meanwhile, but not once it is destroyed.</summary>
        public void Invoke(string methodName, float time) => Engine.Run(this, Later(methodName, time), true);

        IEnumerator Later(string methodName, float time) {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }
    }

    /// <summary>
    /// The host's side of the stand-in: the start and the tests drive frames through it.
    /// </summary>
    public static class Engine {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static bool loading;
        internal static double now;
        static int frame;
        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        class Routine {
            public MonoBehaviour owner;
            public IEnumerator body;
            public bool keep;
            public double due;
            public int frame;
        }

        /// <summary>
        /// One frame of the given length, with these keys or mouse buttons pressed down in it: Start, Update,
        /// due Invokes and coroutines, fades, then a scene load that was asked for.
        /// </summary>
        public static void Frame(float seconds, params KeyCode[] down) {
            frame++;
            now += seconds;
            Time.deltaTime = seconds;
            Input.down = down;
            MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour b in live.Where(b => !b.started && b.gameObject.activeInHierarchy)) {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in live.Where(b => b.gameObject.activeInHierarchy)) {
                Call(b, "Update");
            }
            foreach (Routine r in routines.ToArray()) {
                if (r.owner.destroyed || !r.keep && !r.owner.gameObject.activeInHierarchy) {
                    routines.Remove(r);
                }
                else if (r.frame < frame && r.due <= now + 1e-6) {
                    Step(r);
                }
            }
            foreach (Graphic g in Object.FindObjectsOfType<Graphic>()) {
                g.Fade();
            }
            Input.down = new KeyCode[0];
            SceneManager.LoadPending();
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body, bool keep) {
            Routine r = new Routine { owner = owner, body = body, keep = keep };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r) {
            if (!r.body.MoveNext()) {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.due = now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
        }

        internal static void Call(MonoBehaviour b, string method) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);

        /// <summary>Awake, once, for each behaviour of this object that is active in the hierarchy.</summary>
        internal static void Awake(GameObject g) {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) {
                if (!b.awake && g.activeInHierarchy) {
                    b.awake = true;
                    Call(b, "Awake");
                }
            }
        }

        /// <summary>While a scene is made, its objects wait to be woken until it is whole.</summary>
        internal static void Wake(GameObject g) {
            if (!loading) {
                foreach (GameObject t in g.Tree().ToArray()) Awake(t);
            }
        }
    }
}
