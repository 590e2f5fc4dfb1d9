// Stand-in for the Unity engine, not the engine itself: objects, components and the scene tree,
// with only what the scripts and the studio's classes use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Objects, components and a scene tree that scripts build and query: GameObjects register as
    /// roots until they are parented, components hang off them, and a destroyed object compares
    /// equal to null. Unlike Unity, nothing here is deferred: Destroy marks an object at once, and
    /// calling the lifecycle methods is left to the frame loop.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// A destroyed object compares equal to null, as in the engine.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Only a GameObject is handled, and it leaves the scene at once. Unity also accepts a
        /// component (and removes it) and destroys at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.transform.Detach();
                go.MarkDestroyed();
            }
        }

        /// <summary>
        /// Copies a GameObject with its children and components; a field that points into the
        /// original's hierarchy points into the copy.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            // Any Object other than a GameObject gives null here, while Unity also clones a
            // component together with its GameObject.
            GameObject go = original as GameObject;
            if (go == null)
            {
                return null;
            }

            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = go.Copy(null, copies);
            copy.name = go.name + "(Clone)";

            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                Behaviour behaviour = pair.Key as Behaviour;
                if (behaviour == null)
                {
                    continue;
                }
                ((Behaviour)pair.Value).enabled = behaviour.enabled;
                // Every field declared below Behaviour is copied, private and non-serialized ones
                // too, whereas Unity copies only the fields that it serializes.
                for (Type t = behaviour.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
                {
                    foreach (System.Reflection.FieldInfo field in t.GetFields(Engine.Members))
                    {
                        object value = field.GetValue(behaviour);
                        Object mapped;
                        if (value is Object && copies.TryGetValue((Object)value, out mapped))
                        {
                            value = mapped;
                        }
                        field.SetValue(pair.Value, value);
                    }
                }
            }

            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool onEnableCalled;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Engine.coroutines.RemoveAll(c => ReferenceEquals(c.owner, this));
        }
    }

    public class GameObject : Object
    {
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
            transform.gameObject = this;
            Engine.roots.Add(this);
        }

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes. Unity would call OnEnable or OnDisable right away, while this
            // stub leaves OnEnable to the next Engine.Frame and never calls OnDisable.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        private Component AddComponent(Type type)
        {
            // Awake waits for the next Engine.Frame here, whereas Unity calls it inside
            // AddComponent when the object is active.
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return null;
        }

        /// <summary>
        /// The object itself first, then its children depth first.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            // Inactive children are searched too, unlike Unity's default.
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>
        /// The first active object of that name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.ActiveObjects().Find(go => go.name == name);
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            transform.destroyed = true;
            foreach (Component component in components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.MarkDestroyed();
            }
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(name);
            copy.activeSelf = activeSelf;
            if (parent != null)
            {
                copy.transform.parent = parent;
            }
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            copies[this] = copy;
            copies[transform] = copy.transform;

            foreach (Component component in components)
            {
                copies[component] = copy.AddComponent(component.GetType());
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform, copies);
            }
            return copy;
        }
    }

    /// <summary>
    /// Position, scale and angles relative to the parent; the world position is the parent's plus
    /// the local one (no rotation or scale is applied to it).
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Vector3 localEulerAngles;

        internal readonly List<Transform> children = new List<Transform>();
        private Transform mParent;

        /// <summary>
        /// Setting the parent keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return mParent; }
            set
            {
                Vector3 world = position;
                Detach();
                mParent = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                else
                {
                    Engine.roots.Add(gameObject);
                }
                position = world;
            }
        }

        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.position + localPosition; }
            set { localPosition = mParent == null ? value : value - mParent.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        internal void Detach()
        {
            if (mParent != null)
            {
                mParent.children.Remove(this);
            }
            else
            {
                Engine.roots.Remove(gameObject);
            }
            mParent = null;
        }
    }
}
