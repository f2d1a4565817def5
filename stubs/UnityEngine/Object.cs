// A stand-in for the Unity engine: objects, components and transforms, as the game's scripts use them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        internal virtual bool alive => !destroyed;

        public static implicit operator bool(Object o) => o is not null && o.alive;

        /// <summary>Removed at the end of the frame.</summary>
        public static void Destroy(Object o) {
            if (o) Engine.w.doomed.Add(o);
        }

        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject) o).kept = true;

        /// <summary>Clones the original's GameObject with copies of its components and returns the clone's counterpart of original.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject source = (original as Component)?.gameObject ?? (GameObject) original;
            GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components) clone.Attach(c.Copy());
            Engine.Awake(clone);
            return original is Component part ? clone.components[source.components.IndexOf(part)] : clone;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public Transform transform { get; }

        /// <summary>A prefab is made with inScene false: it stays out of the scene until it is instantiated.</summary>
        public GameObject(string name, bool inScene = true) {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene) Engine.w.scene.Add(this);
        }

        public GUITexture guiTexture => GetComponent<GUITexture>();

        public T AddComponent<T>() where T : Component, new() => (T) Attach(new T());

        internal Component Attach(Component c) {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault(c => c.alive);

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().Where(c => c.alive).ToArray();

        public static GameObject Find(string name) => Engine.w.scene.FirstOrDefault(g => g.name == name && g.alive);

        public static GameObject FindWithTag(string tag) => Engine.w.scene.FirstOrDefault(g => g.tag == tag && g.alive);

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name => gameObject.name;
        internal override bool alive => base.alive && gameObject.alive;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();

        public bool CompareTag(string tag) => gameObject.tag == tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual Component Copy() => (Component) MemberwiseClone();
    }

    /// <summary>A disabled behaviour gets no Update or OnGUI.</summary>
    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the method after delay seconds, then every rate seconds, on scaled time.</summary>
        public void InvokeRepeating(string methodName, float delay, float rate) =>
            Engine.w.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.w.time + delay, rate = rate });

        internal override Component Copy() {
            MonoBehaviour copy = (MonoBehaviour) base.Copy();
            copy.started = false;
            return copy;
        }
    }

    /// <summary>
    /// Positions are world positions: a parent is kept, but nothing in the game moves one, so children are not
    /// carried by it, and localRotation is the rotation.
    /// </summary>
    public class Transform : Component
    {
        Quaternion turn = Quaternion.identity;
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        /// <summary>Normalised when assigned, so a raw component write turns the object as the engine does.</summary>
        public Quaternion rotation { get => turn; set => turn = value.normalized; }

        public Quaternion localRotation { get => rotation; set => rotation = value; }

        public Vector3 eulerAngles { get => turn.eulerAngles; set => turn = Quaternion.Euler(value); }

        public Vector3 TransformDirection(Vector3 direction) => turn * direction;
    }
}
