// Stand-in for the game engine's objects and components; not the engine itself. Only what the
// game's scripts, the host and the tests use.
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

        /// <summary>
        /// Clones original with its children and components as a root object; fields that point
        /// into the original's hierarchy point into the clone's.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = original.Clone(null, map);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component c in map.Values.OfType<Component>()) Remap(c, map);
            return clone;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value != null && map.TryGetValue(value, out object clone)) f.SetValue(c, clone);
                    else if (value is Object[] array && array.Any(o => o != null && map.ContainsKey(o)))
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] != null && map.TryGetValue(copy[i], out object k)) copy[i] = (Object)k;
                        f.SetValue(c, copy);
                    }
                }
        }

        /// <summary>Removes obj with its children at the end of the frame, or t scaled seconds from now.</summary>
        public static void Destroy(GameObject obj, float t = 0) => obj.dieAt = Math.Min(obj.dieAt, Time.time + t);

        public static T FindObjectOfType<T>() where T : Component =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal float dieAt = float.MaxValue;
        internal bool destroyed;

        public readonly Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // The new component's Awake waits for the next Engine.Step, while the engine calls it
            // at once on an active object.
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike the engine, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => all.Find(g => g.tag == tag && g.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        internal GameObject Clone(Transform parent, Dictionary<object, object> map)
        {
            var clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            map[this] = clone;
            map[transform] = clone.transform;
            clone.transform.parent = parent;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localRotation = transform.localRotation;
            foreach (Component c in components) map[c] = c.CopyTo(clone);
            foreach (Transform child in transform.children) child.gameObject.Clone(clone.transform, map);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CopyTo(GameObject owner)
        {
            // Every field is copied here, private and unserialized ones too, and the copy shares
            // lists, dictionaries and arrays with the original unless Remap or an override
            // replaces them. The engine copies only serialized fields and gives the clone its own
            // arrays.
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            owner.components.Add(copy);
            return copy;
        }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting it keeps the local position and rotation, so they now follow the new parent.</summary>
        public Transform parent
        {
            get => parentTransform;
            // Because reparenting keeps the local values, the object's world position jumps to
            // follow the new parent; the engine's parent setter keeps the world position instead.
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        public void Translate(Vector3 translation, Space relativeTo) =>
            position += relativeTo == Space.World ? translation : rotation * translation;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyTo(owner);
            copy.awoken = copy.started = false;
            return copy;
        }

        /// <summary>Runs the named IEnumerator method at once up to its first yield.</summary>
        public void StartCoroutine(string methodName) => Engine.StartRoutine(new Engine.Routine
        {
            owner = this, steps = (IEnumerator)Engine.Call(this, methodName), wake = Time.time
        });

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.StartRoutine(new Engine.Routine
        {
            owner = this, invoke = methodName, wake = Time.time + time, rate = repeatRate
        });
    }
}
