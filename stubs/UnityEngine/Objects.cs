// Stand-in for the Unity engine's object model (Object, Component, Behaviour, MonoBehaviour,
// GameObject, Transform and the inspector attributes): only the members the scripts call. The
// frame loop that drives them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A GameObject joins Host.objects when constructed and leaves it when destroyed, and once
    /// destroyed it equals null and tests false. Activation, added components and copies all pass
    /// through Host.Wake for Awake and OnEnable.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public string name;

        static bool Dead(Object o)
        {
            return o is null || o.destroyed;
        }

        // As in the engine, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (Dead(a) && Dead(b));
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !Dead(o);
        }

        // Takes effect at once here; the engine waits for the end of the frame.
        public static void Destroy(Object obj)
        {
            Host.Destroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            Host.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }

        // Copies the object with its components (not its children) to the place given.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in source.components)
                if (!(c is Transform))
                {
                    // This is a shallow copy: reference fields such as lists are shared with the
                    // original, where Unity copies serialized fields.
                    Component clone = (Component)c.MemberwiseClone();
                    if (clone is MonoBehaviour m)
                        m.awoken = m.started = false;
                    copy.Attach(clone);
                }
            Host.Wake(copy, false);
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (GameObject go in Host.objects)
                if (go.activeInHierarchy && go.GetComponent<T>() != null)
                    return go.GetComponent<T>();
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Timer { owner = this, method = methodName, due = Time.time + time });
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Host.Run(this, routine);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T t)
                    return t;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Host.Wake(this, false);
            return c;
        }

        // Activating wakes the scripts that become active: Awake the first time, then OnEnable.
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            // Deactivating calls nothing here, while Unity sends OnDisable.
            active = value;
            if (!was && activeInHierarchy)
                Host.Wake(this, true);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.objects.Find(go => go.tag == tag && go.activeInHierarchy);
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Moving or rotating a parent leaves its children where they are here; in Unity children
        /// follow.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        // Positions are kept in world space; a local rotation is taken relative to the parent's.
        public Vector3 localEulerAngles
        {
            set { rotation = (parent ? parent.rotation : Quaternion.identity) * Quaternion.Euler(value); }
        }

        public void SetParent(Transform p)
        {
            // The old parent keeps this transform among its children, and a null parent throws
            // here; Unity moves the transform or detaches it.
            parent = p;
            p.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
