// Stand-in for the Unity engine, not a rebuild: only the members the game's scripts use, with the
// engine's names, and a plain frame loop (Time.Pass) in place of the player. This file: objects,
// the hierarchy and messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine owns. As in the engine, a destroyed object equals null.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Destroys a GameObject with its children at once: OnDisable and OnDestroy run, and its
        /// coroutines and invokes end.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if (gameObject)
                gameObject.DestroyTree();
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active != value)
                Change(() => active = value);
        }

        /// <summary>
        /// Makes a change that may show or hide this object's tree, then runs the lifecycle of every
        /// script whose object it showed or hid.
        /// </summary>
        internal void Change(System.Action change)
        {
            change();
            foreach (MonoBehaviour script in GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (script.gameObject.activeInHierarchy)
                    script.Activate();
                else
                    script.Deactivate();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour script = component as MonoBehaviour;
            if (script != null)
                script.Activate();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(includeInactive, found);
            return found.ToArray();
        }

        void Collect<T>(bool includeInactive, List<T> found)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Collect(includeInactive, found);
        }

        /// <summary>
        /// Finds an object by its path from the root, "Menu/PromoButton", inactive ones too.
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject root in all.Where(o => o.transform.parent == null && o.name == path[0]).ToList())
            {
                Transform found = root.transform;
                for (int i = 1; i < path.Length && found != null; i++)
                    found = found.children.FirstOrDefault(child => child.name == path[i]);
                if (found != null)
                    return found.gameObject;
            }
            return null;
        }

        /// <summary>
        /// Calls the method of that name on every script of this object, with value as its argument
        /// when it takes one. A method that returns IEnumerator starts as a coroutine. An inactive
        /// object gets no messages.
        /// </summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!activeInHierarchy)
                return;
            bool received = false;
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
                received |= script.Call(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                System.Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        internal void DestroyTree()
        {
            foreach (Transform node in GetComponentsInChildren<Transform>(true))
            {
                foreach (MonoBehaviour script in node.GetComponents<MonoBehaviour>())
                {
                    script.Deactivate();
                    if (script.awoken)
                        script.Call("OnDestroy", null);
                }
                foreach (Component component in node.gameObject.components)
                    component.destroyed = true;
                node.gameObject.destroyed = true;
                all.Remove(node.gameObject);
            }
            if (transform.parent != null)
                transform.parent.children.Remove(transform);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }

    /// <summary>
    /// The hierarchy. World positions add up the parents' local positions; rotation and scale
    /// stay local.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles { get; set; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// Setting it moves this object to the end of the new parent's children.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                gameObject.Change(() =>
                {
                    if (parentTransform != null)
                        parentTransform.children.Remove(this);
                    parentTransform = value;
                    if (value != null)
                        value.children.Add(this);
                });
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetSiblingIndex(int index)
        {
            parent.children.Remove(this);
            parent.children.Insert(index, this);
        }
    }
}
