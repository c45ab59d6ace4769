// Stand-in for the Unity engine: objects, components, transforms, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public string name
        {
            get { return this is Component c ? c.gameObject.objectName : objectName; }
            set { if (this is Component c) c.gameObject.objectName = value; else objectName = value; }
        }
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>Takes effect at the end of the frame; a component is removed alone.</summary>
        public static void Destroy(Object obj) { if (obj) Engine.destroyQueue.Add(obj); }

        public static GameObject Instantiate(GameObject original) => Copy(original, null, original.transform.position, original.transform.rotation);
        /// <summary>Without a position the copy takes the parent's place.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent) => Copy(original, parent, null, null);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Copy(original, null, position, rotation);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent) => Copy(original, parent, position, rotation);

        /// <summary>Copies the hierarchy into the active scene; fields that point into the original's
        /// hierarchy point into the copy's, lists are copied, other references stay.</summary>
        static GameObject Copy(GameObject original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform))
                    Remap(c, map);
            copy.transform.SetParent(parent, false);
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation.Value;
            }
            Engine.Awaken(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            // The copy keeps the original's name, while Unity adds (Clone) to the name of the top
            // object it instantiates.
            var copy = new GameObject(original.name, false) { tag = original.tag, activeSelf = original.activeSelf };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.components.Clear();
            foreach (Component c in original.components)
            {
                // MemberwiseClone copies every field of a script, private and non-serialized ones
                // too, whereas Unity's Instantiate carries over only serialized fields and leaves
                // the others as a new instance would have them.
                Component n = c is Transform t ? t.CopyFor(copy) : (Component)c.MemberwiseClone();
                n.go = copy;
                if (n is MonoBehaviour m) m.awoken = m.started = false;
                copy.components.Add(n);
                map[c] = n;
            }
            copy.transform = (Transform)copy.components[0];
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                object v = f.GetValue(c);
                if (v is Object o && map.TryGetValue(o, out Object to)) f.SetValue(c, to);
                else if (v is IList list && v.GetType().IsGenericType)
                {
                    var copy = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object item in list) copy.Add(item is Object e && map.TryGetValue(e, out Object m) ? m : item);
                    f.SetValue(c, copy);
                }
                else if (v is Events.UnityEventBase ev) f.SetValue(c, ev.CopyWith(map));
            }
        }
        static List<FieldInfo> Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var list)) return list;
            list = new List<FieldInfo>();
            for (Type t = type; t != typeof(Component); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return fieldCache[type] = list;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; internal set; } = true;
        internal bool prefab;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object stands in the active scene.</summary>
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            if (inScene) Engine.roots.Add(this);
        }
        /// <summary>An object kept outside the scene, for Instantiate to copy (host side).</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false) { prefab = true };

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool InScene
        {
            get
            {
                Transform t = transform;
                while (t.parent != null) t = t.parent;
                return !t.gameObject.prefab && !t.gameObject.destroyed && Engine.roots.Contains(t.gameObject);
            }
        }
        public void SetActive(bool value)
        {
            bool was = activeSelf;
            activeSelf = value;
            // Only Awake is run on the first activation; unlike Unity, OnEnable and OnDisable are
            // never sent when the object turns on or off.
            if (value && !was) Engine.Awaken(this);
        }
        /// <summary>
        /// A plain string comparison: an undefined tag just gives false, whereas Unity logs an
        /// error for a tag that is not defined.
        /// </summary>
        public bool CompareTag(string t) => tag == t;

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T t) return t;
            return null;
        }
        public List<T> GetComponents<T>() where T : class
        {
            var list = new List<T>();
            foreach (Component c in components) if (c is T t) list.Add(t);
            return list;
        }
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { go = this };
            if (c is RectTransform r)
            {
                r.CopyFrom(transform);
                r.parentT = transform.parentT;
                if (r.parentT != null) r.parentT.children[r.parentT.children.IndexOf(transform)] = r;
                foreach (Transform child in transform.children) { child.parentT = r; r.children.Add(child); }
                components[0] = transform = r;
                return c;
            }
            components.Add(c);
            if (c is MonoBehaviour && activeInHierarchy && InScene && !Engine.building) Engine.Awaken(this);
            return c;
        }

        /// <summary>Calls the method of that name on each script of this object, private ones included.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (Engine.Send(this, methodName, value == null ? new object[0] : new[] { value }) == 0)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>An active object in the scene, by name or by a / path from a root.</summary>
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.Trim('/').Split('/', 2);
                foreach (GameObject root in Engine.roots)
                    if (root.activeSelf && root.name == parts[0])
                    {
                        Transform t = root.transform.Find(parts[1]);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            var queue = new Queue<Transform>();
            foreach (GameObject root in Engine.roots) if (root.activeSelf) queue.Enqueue(root.transform);
            while (queue.Count > 0)
            {
                Transform t = queue.Dequeue();
                if (t.name == name) return t.gameObject;
                foreach (Transform c in t.children) if (c.gameObject.activeSelf) queue.Enqueue(c);
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag => go.tag;
        public T GetComponent<T>() where T : class => go.GetComponent<T>();
        public bool CompareTag(string t) => go.CompareTag(t);
        public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public static void print(object message) => Debug.Log(message);
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// A plain new T(): unlike Unity, no Awake or OnEnable is called on the new instance.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 local;
        internal float localAngle;

        public Transform parent { get { return parentT; } set { SetParent(value); } }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public int GetSiblingIndex() => parentT != null ? parentT.children.IndexOf(this) : Engine.roots.IndexOf(go);
        public IEnumerator GetEnumerator() => children.GetEnumerator();
        /// <summary>A child by name, or a / path of children.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public void SetParent(Transform p) => SetParent(p, true);
        /// <summary>With worldPositionStays the world position and rotation are kept.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            if (parentT != null) parentT.children.Remove(this);
            else Engine.roots.Remove(go);
            parentT = p;
            if (p != null) p.children.Add(this);
            else if (!go.prefab) Engine.roots.Add(go);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
        }

        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Vector3 position
        {
            get { return parentT == null ? local : parentT.position + parentT.rotation.Apply(local); }
            set { local = parentT == null ? value : new Quaternion(-parentT.rotation.angle).Apply(value - parentT.position); }
        }
        public Quaternion rotation
        {
            get { return new Quaternion(localAngle + (parentT == null ? 0 : parentT.rotation.angle)); }
            set { localAngle = value.angle - (parentT == null ? 0 : parentT.rotation.angle); }
        }
        public Vector3 localEulerAngles
        {
            get { return new Vector3(0, 0, ((localAngle % 360) + 360) % 360); }
            // Only z is used; the x and y angles are dropped, where Unity would apply them as
            // well.
            set { localAngle = value.z; }
        }
        public Vector3 right => rotation.Apply(Vector3.right);
        public void Rotate(Vector3 eulers) => localAngle += eulers.z;
        /// <summary>
        /// x and y are ignored, so only rotation about z takes effect, unlike Unity.
        /// </summary>
        public void Rotate(float x, float y, float z) => localAngle += z;
        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position = position + rotation.Apply(translation);

        internal Transform CopyFor(GameObject owner)
        {
            var t = (Transform)Activator.CreateInstance(GetType());
            t.go = owner;
            t.CopyFrom(this);
            return t;
        }
        internal virtual void CopyFrom(Transform t)
        {
            local = t.local;
            localAngle = t.localAngle;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition { get { return local; } set { local = new Vector3(value.x, value.y, local.z); } }
        internal override void CopyFrom(Transform t)
        {
            base.CopyFrom(t);
            if (t is RectTransform r) sizeDelta = r.sizeDelta;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}
