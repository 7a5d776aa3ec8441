// Stand-in for the Unity engine (UnityEngine): scene objects, behaviours and their messages, time,
// coroutines, resources, plain 2D physics, particles, audio, animation, PlayerPrefs and WWW, only as
// far as the game's scripts, the example and the tests call them. Host, at the end, is the host side
// (not Unity's API): the example and the tests build scenes, register prefabs and run frames there.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies a prefab and its children into the scene; the copy's root is named NAME(Clone).
        public static Object Instantiate (Object original)
        {
            // The cast means only a GameObject can be copied in this stub; Unity's Instantiate
            // also takes a component and copies its object.
            return ((GameObject)original).Clone (null);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        bool active = true;
        internal List<Component> components = new List<Component> ();

        public GameObject (string name)
        {
            this.name = name;
            transform = AddComponent<Transform> ();
            Host.Objects.Add (this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive (bool value) { active = value; }

        public T AddComponent<T> () where T : Component, new ()
        {
            T component = new T ();
            component.gameObject = this;
            components.Add (component);
            return component;
        }

        public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

        public T GetComponentInChildren<T> ()
        {
            // Inactive children are searched too in this stub, unlike Unity, which by default
            // returns a component only from an active object.
            T found = GetComponent<T> ();
            foreach (Transform child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T> ();
            return found;
        }

        // Only active objects of the loaded scene are found.
        public static GameObject Find (string name)
        {
            // Names are matched whole in this stub; Unity's Find also takes a path such as
            // Parent/Child.
            return Host.Objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
        }

        // Calls the method of that name, private ones included, on each enabled behaviour of an
        // active object.
        public void SendMessage (string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
                if (behaviour.enabled && activeInHierarchy) behaviour.Call (methodName, value);
        }

        internal GameObject Clone (Transform parent)
        {
            GameObject copy = new GameObject (parent == null ? name + "(Clone)" : name);
            copy.tag = tag;
            copy.active = active;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            foreach (Component component in components.Skip (1)) {
                // Fields are copied as they are, so a reference to an object inside the prefab
                // still points at the prefab's object, where Unity's Instantiate points it at the
                // copy's counterpart.
                Component part = component.Copy ();
                part.gameObject = copy;
                copy.components.Add (part);
            }
            foreach (Transform child in transform.children) child.gameObject.Clone (copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
        internal virtual Component Copy () { return (Component)MemberwiseClone (); }
    }

    // No rotation or scale: a child's position is its parent's plus its local position.
    public class Transform : Component
    {
        public Vector3 localPosition;
        internal List<Transform> children = new List<Transform> ();
        Transform parent_Transform;

        public Transform parent {
            get { return parent_Transform; }
            set {
                Vector3 world = position;
                if (parent_Transform != null) parent_Transform.children.Remove (this);
                parent_Transform = value;
                if (value != null) value.children.Add (this);
                position = world;
            }
        }
        public Vector3 position {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
        public Vector3 up { get { return new Vector3 (0, 1, 0); } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo> ();
        internal bool started;
        internal List<Routine> routines = new List<Routine> ();

        // Runs the routine to its first yield at once.
        public void StartCoroutine (IEnumerator routine)
        {
            Routine running = new Routine (routine);
            if (running.Step ()) routines.Add (running);
        }

        internal void Call (string name, object value)
        {
            MethodInfo method;
            if (!Methods.TryGetValue ((GetType (), name), out method))
                Methods [(GetType (), name)] = method = GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new [] { value }, null);
        }

        internal override Component Copy ()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy ();
            copy.started = false;
            copy.routines = new List<Routine> ();
            return copy;
        }
    }

    class Routine
    {
        IEnumerator body;
        int frame;
        double until;
        CustomYieldInstruction instruction;

        internal Routine (IEnumerator body) { this.body = body; }

        // Runs the body to its next yield; false once it has ended.
        internal bool Step ()
        {
            if (!body.MoveNext ()) return false;
            frame = Host.Frame_Count;
            WaitForSeconds wait = body.Current as WaitForSeconds;
            until = wait == null ? 0 : Host.Scaled_Time + wait.seconds;
            instruction = body.Current as CustomYieldInstruction;
            return true;
        }

        // null waits a frame, WaitForSeconds scaled time, a custom instruction until it lets go.
        internal bool Ready {
            get { return Host.Frame_Count > frame && Host.Scaled_Time >= until - 1e-6 && (instruction == null || !instruction.keepWaiting); }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds (float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    // A real GET in the background; HttpClient's proxy setting applies.
    public class WWW : CustomYieldInstruction
    {
        internal static int Open;
        volatile bool done;
        public string error;

        public WWW (string url)
        {
            Interlocked.Increment (ref Open);
            Task.Run (async () => {
                try {
                    using (HttpClient client = new HttpClient ()) {
                        HttpResponseMessage answer = await client.GetAsync (url);
                        if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
                    }
                } catch (Exception e) {
                    error = e.Message;
                }
                done = true;
                Interlocked.Decrement (ref Open);
            });
        }

        public bool isDone { get { return done; } }
        public override bool keepWaiting { get { return !done; } }
    }

    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
    }

    public static class Resources
    {
        // The prefab the host registered under that path, or null.
        public static Object Load (string path, Type systemTypeInstance)
        {
            Object prefab = Host.Prefabs.GetValueOrDefault (path);
            return systemTypeInstance.IsInstanceOfType (prefab) ? prefab : null;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> Values = new Dictionary<string, int> ();
        public static int GetInt (string key) { return Values.GetValueOrDefault (key); }
        public static void SetInt (string key, int value) { Values [key] = value; }
        public static void DeleteAll () { Values.Clear (); }
    }

    public static class Application
    {
        // No store app here: the address is kept for the host to print.
        public static void OpenURL (string url) { Host.Opened.Add (url); }
    }

    public static class Mathf
    {
        public static float Abs (float f) { return Math.Abs (f); }
        /// <summary>
        /// Math.Clamp throws when min is greater than max; Unity's Mathf.Clamp never throws.
        /// </summary>
        public static float Clamp (float value, float min, float max) { return Math.Clamp (value, min, max); }
        public static float LerpUnclamped (float a, float b, float t) { return a + (b - a) * t; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2 (float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
        public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
        public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
        public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
        public static float Distance (Vector3 a, Vector3 b) { return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z)); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    // Mass 1, no gravity and no collision response.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2 force;
        bool kinematic;

        // A body taken out of physics control stops where it is.
        public bool isKinematic {
            get { return kinematic; }
            set { kinematic = value; if (value) velocity = new Vector2 (0, 0); }
        }

        public void AddForce (Vector2 force) { if (!kinematic) this.force = this.force + force; }
    }

    // Every collider is a circle.
    public class Collider2D : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class ParticleSystem : Component
    {
        public float startSize, startLifetime;
        bool emitting = true;
        MinMaxCurve emission_Rate;

        public EmissionModule emission { get { return new EmissionModule (this); } }

        // A handle onto its system: setting it changes the system itself.
        public struct EmissionModule
        {
            ParticleSystem system;
            internal EmissionModule (ParticleSystem system) { this.system = system; }
            public bool enabled { get { return system.emitting; } set { system.emitting = value; } }
            public MinMaxCurve rate { get { return system.emission_Rate; } set { system.emission_Rate = value; } }
        }

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve (float constant) { this.constant = constant; }
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        // A muted source plays nothing; what plays is kept for the host to print.
        public void PlayOneShot (AudioClip clip) { if (!mute) Host.Played.Add (clip.name); }
    }

    public class Animator : Behaviour
    {
        public string trigger;
        public void SetTrigger (string name) { trigger = name; }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;
        public void Play () { isPlaying = true; }
        public void Stop () { isPlaying = false; }
    }

    // Host side, not Unity's API.
    public static class Host
    {
        public static readonly List<GameObject> Objects = new List<GameObject> ();
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action> ();
        public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject> ();
        public static readonly List<string> Played = new List<string> (), Opened = new List<string> ();
        public static int Scene, Next_Scene = -1;
        internal static int Frame_Count;
        internal static double Scaled_Time, Fixed_Time;
        static HashSet<(Collider2D, Collider2D)> Touching = new HashSet<(Collider2D, Collider2D)> ();

        // A prefab is kept out of the scene until Instantiate copies it in.
        public static void Prefab (string path, GameObject prefab)
        {
            Objects.RemoveAll (o => o == prefab || Is_Under (o, prefab));
            Prefabs [path] = prefab;
        }

        static bool Is_Under (GameObject o, GameObject root)
        {
            return o.transform.parent != null && (o.transform.parent.gameObject == root || Is_Under (o.transform.parent.gameObject, root));
        }

        // The scene's objects go and the host builds the scene of that index.
        public static void Load (int index)
        {
            Objects.Clear ();
            Touching.Clear ();
            Scene = index;
            Scenes [index] ();
        }

        // One frame of 1/60 s: a pending scene load, Start, the fixed steps each with its physics,
        // Update, then the coroutines. While a web request is on its way, frames take real time.
        public static void Frame ()
        {
            if (Next_Scene >= 0) {
                int index = Next_Scene;
                Next_Scene = -1;
                Load (index);
            }
            if (WWW.Open > 0) Thread.Sleep (16);
            Frame_Count++;
            Time.unscaledDeltaTime = 1 / 60f;
            float step = Time.unscaledDeltaTime * Time.timeScale;
            Scaled_Time += step;
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour> ())
                if (!behaviour.started && Awake (behaviour)) {
                    behaviour.started = true;
                    behaviour.Call ("Start", null);
                }
            for (Fixed_Time += step; Fixed_Time >= Time.fixedDeltaTime - 1e-6; Fixed_Time -= Time.fixedDeltaTime) {
                Time.deltaTime = Time.fixedDeltaTime;
                Each ("FixedUpdate");
                Physics ();
            }
            Time.deltaTime = step;
            Each ("Update");
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour> ())
                foreach (Routine routine in behaviour.routines.ToList ())
                    if (routine.Ready && !routine.Step ()) behaviour.routines.Remove (routine);
        }

        static bool Awake (MonoBehaviour behaviour) { return behaviour.enabled && behaviour.gameObject.activeInHierarchy; }

        static List<T> Components<T> ()
        {
            return Objects.SelectMany (o => o.components.OfType<T> ()).ToList ();
        }

        static void Each (string message)
        {
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour> ())
                if (behaviour.started && Awake (behaviour)) behaviour.Call (message, null);
        }

        static void Physics ()
        {
            foreach (Rigidbody2D body in Components<Rigidbody2D> ()) {
                if (!body.gameObject.activeInHierarchy) continue;
                if (!body.isKinematic) {
                    body.velocity = body.velocity + body.force * Time.deltaTime;
                    body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.deltaTime);
                }
                body.force = new Vector2 (0, 0);
                Collider2D own = body.GetComponent<Collider2D> ();
                if (own == null) continue;
                foreach (Collider2D other in Components<Collider2D> ()) {
                    if (other == own || !other.gameObject.activeInHierarchy) continue;
                    bool overlap = Vector3.Distance ((Vector2)own.transform.position, (Vector2)other.transform.position) < own.radius + other.radius;
                    bool trigger = own.isTrigger || other.isTrigger;
                    if (!overlap) {
                        Touching.Remove ((own, other));
                    } else if (Touching.Add ((own, other))) {
                        if (trigger) {
                            own.gameObject.SendMessage ("OnTriggerEnter2D", other);
                            other.gameObject.SendMessage ("OnTriggerEnter2D", own);
                        } else if (!body.isKinematic) {
                            own.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
                            other.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = own.gameObject });
                        }
                    } else if (trigger) {
                        own.gameObject.SendMessage ("OnTriggerStay2D", other);
                        other.gameObject.SendMessage ("OnTriggerStay2D", own);
                    }
                }
            }
        }
    }
}
