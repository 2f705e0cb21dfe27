// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
// The object tree, components and the behaviour lifecycle work; the player loop in PlayerLoop.cs drives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Lifecycle messages go out by name through PlayerLoop.CallMessage: Awake and OnEnable when a
    /// component joins or wakes inside an active tree, OnDisable and OnDestroy when it is removed,
    /// and Instantiate builds the whole copied tree before waking the clone.
    /// </summary>
    public enum HideFlags { None = 0, HideAndDontSave = 61 }

    public class Object
    {
        private static int s_nextId = 1;
        private readonly int m_id = s_nextId++;
        internal bool m_destroyed;
        private string m_name = string.Empty;

        public virtual string name { get { return m_name; } set { m_name = value; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return m_id; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.m_destroyed;
            bool bn = ReferenceEquals(b, null) || b.m_destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.m_destroyed; }
        public override bool Equals(object o) { return this == (o as Object); }
        public override int GetHashCode() { return m_id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }
        public static Object Instantiate(Object original) { return Clone(original, null); }

        private static Object Clone(Object original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if (srcGo == null && srcComp == null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.m_destroyed = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject root = srcGo != null ? srcGo : srcComp.gameObject;
            GameObject cloneRoot = GameObject.CloneTree(root, parent);
            if (srcGo != null) return cloneRoot;
            int index = root.m_components.IndexOf(srcComp);
            return cloneRoot.m_components[index];
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            PlayerLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored in this stub, unlike Unity, which refuses to destroy
        /// assets unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (obj == null) return;
            obj.DestroyNow();
        }
        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which keeps the target alive across scene
        /// loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        internal virtual void DestroyNow() { m_destroyed = true; }
    }

    public class GameObject : Object
    {
        private static readonly List<GameObject> s_all = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();
        private bool m_activeSelf = true;
        private Transform m_transform;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_transform = new Transform();
            Attach(m_transform);
            s_all.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        internal static List<GameObject> AllObjects() { return new List<GameObject>(s_all); }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_transform; } }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed || !m_activeSelf) return false;
                Transform p = m_transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value || m_destroyed) return;
            List<Behaviour> before = ActiveBehavioursInTree();
            m_activeSelf = value;
            if (value)
            {
                WakeTree();
            }
            else
            {
                foreach (Behaviour b in before) b.CallDisable();
            }
        }

        private List<Behaviour> ActiveBehavioursInTree()
        {
            List<Behaviour> list = new List<Behaviour>();
            if (!activeInHierarchy) return list;
            foreach (Behaviour b in GetComponentsInChildren<Behaviour>(false))
                if (b.m_enabledCalled) list.Add(b);
            return list;
        }

        // Awake and OnEnable for every component of the tree that is active now.
        internal void WakeTree()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in m_components.ToArray())
            {
                if (c.m_destroyed) continue;
                c.CallAwake();
                Behaviour b = c as Behaviour;
                if (b != null && b.enabled && activeInHierarchy) b.CallEnable();
            }
            for (int i = 0; i < m_transform.childCount; i++)
                m_transform.GetChild(i).gameObject.WakeTree();
        }

        private void Attach(Component c)
        {
            c.m_gameObject = this;
            c.name = name;
            m_components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        /// <summary>
        /// RequireComponent attributes on the type are not read here, unlike Unity, which also adds
        /// each required component that is missing.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy)
            {
                c.CallAwake();
                Behaviour b = c as Behaviour;
                if (b != null && b.enabled && !c.m_destroyed) b.CallEnable();
            }
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() { return GetComponentsOf<T>(this, false, false).ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> l = GetComponentsOf<T>(this, true, includeInactive);
            return l.Count > 0 ? l[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsOf<T>(this, true, false).ToArray(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsOf<T>(this, true, includeInactive).ToArray(); }
        public T GetComponentInParent<T>()
        {
            for (Transform t = m_transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        internal static List<T> GetComponentsOf<T>(GameObject go, bool recurse, bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(go, recurse, includeInactive, list, true);
            return list;
        }

        private static void Collect<T>(GameObject go, bool recurse, bool includeInactive, List<T> list, bool first)
        {
            if (!first && !includeInactive && !go.activeInHierarchy) return;
            if (first && recurse && !includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.m_components)
                if (!c.m_destroyed && c is T) list.Add((T)(object)c);
            if (!recurse) return;
            for (int i = 0; i < go.m_transform.childCount; i++)
                Collect(go.m_transform.GetChild(i).gameObject, true, includeInactive, list, false);
        }

        /// <summary>
        /// Compares the strings only, and tag is a plain field that takes any string; Unity reports
        /// an error when the tag is not defined in the project, both here and in its tag setter.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in s_all)
            {
                if (go.m_destroyed || !go.activeInHierarchy || go.name != path[path.Length - 1]) continue;
                Transform t = go.transform;
                bool match = true;
                for (int i = path.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parent;
                    match = t != null && t.name == path[i];
                }
                if (match && (!name.StartsWith("/") || t.parent == null)) return go;
            }
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        /// <summary>
        /// options is ignored and nothing is reported when no component has the method, unlike
        /// Unity, which logs an error under RequireReceiver.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (Component c in m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.m_destroyed) PlayerLoop.CallMessage(mb, methodName, value);
            }
        }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            bool wasActive = activeInHierarchy;
            for (int i = m_transform.childCount - 1; i >= 0; i--)
                m_transform.GetChild(i).gameObject.DestroyNow();
            foreach (Component c in m_components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (wasActive && b != null) b.CallDisable();
                c.CallDestroy();
                c.m_destroyed = true;
            }
            m_transform.SetParent(null, false);
            m_destroyed = true;
            s_all.Remove(this);
        }

        internal void RemoveComponent(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null) b.CallDisable();
            c.CallDestroy();
            c.m_destroyed = true;
            m_components.Remove(c);
        }

        // Instantiate: clones the tree with its components, copying their fields and pointing references
        // inside the tree at the clones.
        internal static GameObject CloneTree(GameObject src, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CopyObjects(src, map);
            root.name = src.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                Component sc = pair.Key as Component;
                if (sc != null && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
            }
            bool active = root.m_activeSelf;
            root.m_activeSelf = false;
            if (parent != null) root.transform.SetParent(parent, false);
            root.m_activeSelf = active;
            root.WakeTree();
            return root;
        }

        private static GameObject CopyObjects(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name);
            dst.m_activeSelf = src.m_activeSelf;
            dst.tag = src.tag;
            dst.layer = src.layer;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                dst.Attach(nc);
                Behaviour b = c as Behaviour;
                if (b != null) ((Behaviour)nc).m_enabled = b.m_enabled;
                map[c] = nc;
            }
            for (int i = 0; i < src.transform.childCount; i++)
            {
                GameObject child = CopyObjects(src.transform.GetChild(i).gameObject, map);
                child.transform.m_parent = dst.transform;
                dst.transform.m_children.Add(child.transform);
            }
            return dst;
        }

        /// <summary>
        /// Copies every field that is not readonly and not NonSerialized, including private fields
        /// without SerializeField, and shares plain class instances by reference; Unity clones
        /// through serialization, so it skips such private fields and copies serializable class
        /// values.
        /// </summary>
        private static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : value;
            }
            Array arr = value as Array;
            if (arr != null && arr.Rank == 1)
            {
                Array copy = (Array)arr.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public class Component : Object
    {
        internal GameObject m_gameObject;
        internal bool m_awoken;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject != null ? m_gameObject.transform : null; } }
        public override string name { get { return m_gameObject != null ? m_gameObject.name : base.name; } set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; } }
        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
        public bool CompareTag(string t) { return m_gameObject.CompareTag(t); }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }
        public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }

        internal void CallAwake()
        {
            if (m_awoken) return;
            m_awoken = true;
            MonoBehaviour mb = this as MonoBehaviour;
            if (mb != null) PlayerLoop.Register(mb);
            if (mb != null) PlayerLoop.CallMessage(mb, "Awake", null);
        }

        internal void CallDestroy()
        {
            MonoBehaviour mb = this as MonoBehaviour;
            if (mb != null)
            {
                if (m_awoken) PlayerLoop.CallMessage(mb, "OnDestroy", null);
                PlayerLoop.Unregister(mb);
            }
        }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            // Destroying a Transform destroys its whole GameObject in this stub, while Unity
            // refuses and logs an error that asks for Destroy on the game object instead.
            if (this is Transform) { m_gameObject.DestroyNow(); return; }
            m_gameObject.RemoveComponent(this);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        internal bool m_enabledCalled;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (m_destroyed || gameObject == null || !gameObject.activeInHierarchy) return;
                if (value) { CallAwake(); CallEnable(); } else CallDisable();
            }
        }
        public bool isActiveAndEnabled { get { return m_enabled && gameObject != null && gameObject.activeInHierarchy; } }

        internal void CallEnable()
        {
            if (m_enabledCalled) return;
            m_enabledCalled = true;
            MonoBehaviour mb = this as MonoBehaviour;
            if (mb != null) PlayerLoop.CallMessage(mb, "OnEnable", null);
        }

        internal void CallDisable()
        {
            if (!m_enabledCalled) return;
            m_enabledCalled = false;
            MonoBehaviour mb = this as MonoBehaviour;
            if (mb != null)
            {
                PlayerLoop.CallMessage(mb, "OnDisable", null);
                PlayerLoop.StopCoroutines(mb, null);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_started;

        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName, object value) { return PlayerLoop.StartCoroutine(this, PlayerLoop.CallMessage(this, methodName, value) as IEnumerator, methodName); }
        public void StopCoroutine(string methodName) { PlayerLoop.StopCoroutines(this, c => c.MethodName == methodName); }
        public void StopAllCoroutines() { PlayerLoop.StopCoroutines(this, null); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.Invoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { PlayerLoop.CancelInvoke(this, methodName); }
        public bool IsInvoking(string methodName) { return PlayerLoop.IsInvoking(this, methodName); }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>
    /// The tooltip text is dropped, unlike Unity, which keeps it in the attribute's tooltip field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    /// <summary>
    /// The menu name is dropped, unlike Unity, which keeps it on the attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
