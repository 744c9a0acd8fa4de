// Stands in for the engine: objects, the scene's GameObjects and their components, and cloning a
// prefab. Not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (a is null && b.destroyed) || (b is null && a is not null && a.destroyed);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Clone(original, parent, null);
        }

        /// <summary>
        /// The rotation is ignored in this stub; Unity applies it to the clone.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Clone(original, null, position);
        }

        public static void Destroy(Object obj)
        {
            // Only GameObjects can be destroyed here, and the destruction happens at once: a
            // Component argument fails the cast. Unity removes just that component and destroys at
            // the end of the frame.
            GameObject gameObject = (GameObject)obj;
            gameObject.transform.Attach(null);
            gameObject.MarkDestroyed();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            // Inactive objects are searched too, unlike Unity, whose FindObjectOfType skips them
            // by default.
            return GameObject.scene.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        // The whole hierarchy is cloned first, then every field is copied with references into the
        // hierarchy pointed at their clones.
        static T Clone<T>(T original, Transform parent, Vector3? position) where T : Object
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject root = CloneTree(source, parent, map);
            root.name = source.name + "(Clone)";
            if (position.HasValue)
            {
                root.transform.position = position.Value;
            }
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.Attach(parent);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                // Cloned components get no Awake call here, unlike Unity's Instantiate.
                Component clone = (Component)Activator.CreateInstance(component.GetType());
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type type = from.GetType(); type != null && type != typeof(Component); type = type.BaseType)
            {
                // Private fields are copied as well, whereas Unity's Instantiate copies only
                // serialized fields, which are public or marked SerializeField.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(to, Copy(field.GetValue(from), map));
                }
            }
        }

        // Serializable data is copied deeply, as the engine does; objects outside the hierarchy
        // (assets, other scene objects) stay shared.
        static object Copy(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (value is Delegate action && action.Target != null && map.ContainsKey(action.Target))
            {
                return Delegate.CreateDelegate(action.GetType(), map[action.Target], action.Method);
            }
            if (value is Object || value is Delegate)
            {
                return map.TryGetValue(value, out object clone) ? clone : value;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Copy(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Copy(item, map));
                }
                return copy;
            }
            if (!value.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                return value;
            }
            object data = RuntimeHelpers.GetUninitializedObject(value.GetType());
            CopyFields(value, data, map);
            return data;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            // Only the constructor runs here; Unity's CreateInstance also calls Awake and
            // OnEnable.
            return new T();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            scene.Add(this);
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here, with no OnEnable or OnDisable messages as Unity sends.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            // Only Awake runs here; Unity also calls OnEnable and later Start, which the host
            // sends itself.
            Call(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            // Matches the exact name only; Unity's GameObject.Find also takes a slash-separated
            // path.
            return scene.FirstOrDefault(g => g.name == name && g.activeSelf);
        }

        /// <summary>
        /// Calls the named method, private ones too, on each component that has it: how the host
        /// delivers the engine's messages.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                if (!destroyed)
                {
                    // A component without the method is skipped silently; Unity's default
                    // SendMessage logs an error when no component receives it.
                    Call(component, methodName, value);
                }
            }
        }

        static void Call(Component component, string methodName, object value)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal void Collect<T>(List<T> found)
        {
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found);
            }
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            scene.Remove(this);
            components.ForEach(c => c.destroyed = true);
            transform.children.ForEach(c => c.gameObject.MarkDestroyed());
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            gameObject.Collect(found);
            return found.ToArray();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float due;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static float clock;

        /// <summary>
        /// Runs the routine to its first yield; AdvanceTime resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Routine started = new Routine { owner = this, body = routine };
            if (Step(started))
            {
                routines.Add(started);
            }
        }

        /// <summary>
        /// The host's clock: moves on by the given seconds and resumes each routine whose wait has
        /// run out. Routines of destroyed objects end.
        /// </summary>
        public static void AdvanceTime(float seconds)
        {
            clock += seconds;
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.destroyed || (routine.due <= clock && !Step(routine)))
                {
                    routines.Remove(routine);
                }
            }
        }

        static bool Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                return false;
            }
            routine.due = clock + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0f);
            return true;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            // Parent rotation and scale are not applied here, unlike Unity, where the world
            // position goes through both.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// The world position is kept.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            Attach(newParent);
            position = world;
        }

        internal void Attach(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        public void SetSiblingIndex(int index)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
                parent.children.Insert(Math.Min(index, parent.children.Count), this);
            }
        }

        public int GetSiblingIndex()
        {
            return parent == null ? 0 : parent.children.IndexOf(this);
        }

        public Transform Find(string name)
        {
            // Searches direct children only; Unity's Transform.Find also follows paths such as
            // a/b.
            return children.FirstOrDefault(c => c.name == name);
        }
    }
}
