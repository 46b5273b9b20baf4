// Stand-in for the Unity engine (not available here): objects, game objects, components, behaviours,
// transforms and coroutines, with only the members that the game's scripts, the other stand-ins and the
// example host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public int GetInstanceID() { return id; }

        public override string ToString() { return name; }

        internal static bool Dead(Object o) { return (object)o == null || o.destroyed; }

        public static implicit operator bool(Object o) { return !Dead(o); }

        public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object o) { return ReferenceEquals(this, o); }

        public override int GetHashCode() { return id; }

        internal Object Fresh()
        {
            id = ++lastId;
            destroyed = false;
            return this;
        }

        /// <summary>
        /// Only a GameObject can be copied here: passing a component fails the cast and throws,
        /// while Unity clones the component's whole game object and returns the matching component.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return Engine.Clone((GameObject)original, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = Engine.Clone((GameObject)original, g => { g.transform.position = position; g.transform.rotation = rotation; });
            return clone;
        }

        public static void Destroy(Object obj)
        {
            if (!Dead(obj)) Engine.doomed.Add(obj);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, wasActive, isAsset;
        public int layer;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            if (live) Engine.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool active { get { return activeSelf; } set { activeSelf = value; Engine.Refresh(this); } }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (GameObject g in transform.Subtree()) g.activeSelf = state;
            Engine.Refresh(this);
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public void SendMessage(string methodName) { Engine.Send(this, methodName, null, false); }

        public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value, true); }

        public void BroadcastMessage(string methodName, object value)
        {
            foreach (GameObject g in transform.Subtree().ToList()) Engine.Send(g, methodName, value, true);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

        public Renderer renderer { get { return gameObject.renderer; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Collider collider { get { return gameObject.collider; } }
        public Camera camera { get { return gameObject.camera; } }
        public Animation animation { get { return gameObject.animation; } }

        public void BroadcastMessage(string methodName, object value) { gameObject.BroadcastMessage(methodName, value); }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        internal virtual void Awoken() { }

        internal virtual Component CopyTo(GameObject owner)
        {
            // MemberwiseClone copies fields shallowly, so a list or array field of the clone is
            // the same object as the original's, unlike Unity's Instantiate, which copies
            // serialized lists and arrays.
            Component c = (Component)MemberwiseClone();
            c.Fresh();
            c.gameObject = owner;
            if (c is Behaviour b) b.awoken = b.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Engine.StartRoutine(this, routine); }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        /// <summary>
        /// A plain field with no link to the parent, so turning a parent neither turns nor moves
        /// its children, unlike Unity's world rotation.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// World position is the parent's position plus localPosition, ignoring the parents'
        /// rotation and scale, which Unity applies to it.
        /// </summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = p;
                Engine.Refresh(gameObject);
            }
        }

        internal Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        /// <summary>
        /// Matches direct children by exact name only; a path such as "a/b" finds nothing here,
        /// while Unity follows it down the hierarchy.
        /// </summary>
        public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }

        public Transform FindChild(string n) { return Find(n); }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 point)
        {
            Vector3 d = point - position;
            if (d.magnitude > 0) rotation = Quaternion.LookRotation(d);
        }

        internal IEnumerable<GameObject> Subtree()
        {
            yield return gameObject;
            foreach (Transform c in children.ToList())
                foreach (GameObject g in c.Subtree()) yield return g;
        }

        internal void CopyInto(Transform t)
        {
            t.localPosition = localPosition;
            t.rotation = rotation;
            t.localScale = localScale;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        internal object wait;
        internal int tick;
        internal float resumeAt;
    }
}
