// Stand-in for Unity's GameObject: components, active state, hierarchy lookups, cloning and destruction.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;   // a Resources placeholder: in no scene until instantiated
        internal bool kept;      // DontDestroyOnLoad
        private bool mActive = true;

        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { Attach(new Transform()); }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            EngineLoop.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => mActive;
        public bool activeInHierarchy => mActive && !destroyed && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : !isAsset);

        public void SetActive(bool value)
        {
            if (mActive == value) return;
            mActive = value;
            Refresh();
        }

        // Brings every behaviour below this object in line with its active state (Awake, OnEnable, OnDisable).
        internal void Refresh()
        {
            foreach (GameObject go in Tree())
                foreach (Component c in go.components.ToArray()) c.Refresh();
        }

        internal List<GameObject> Tree()
        {
            var list = new List<GameObject> { this };
            for (int i = 0; i < list.Count; i++)
                foreach (Transform child in list[i].transform.children) list.Add(child.gameObject);
            return list;
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb) EngineLoop.behaviours.Add(mb);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            if (type == typeof(RectTransform)) return RectTransform.Replace(transform);
            // Only the first type of each RequireComponent is added; Unity also adds the second
            // and third types.
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.m_Type0 != null && GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            c.Refresh();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        internal T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components) if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            CollectInChildren(this, includeInactive, list);
            return list.ToArray();
        }

        private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.mActive) return;
            list.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children) CollectInChildren(child.gameObject, includeInactive, list);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found) return found;
            return default;
        }

        // By name, or by path "a/b/c" below an object named "a"; only active objects of the loaded scenes.
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/', 2);
            foreach (GameObject go in EngineLoop.objects.ToArray())
            {
                if (!go.activeInHierarchy || go.name != parts[0]) continue;
                if (parts.Length == 1) return go;
                Transform t = go.transform.Find(parts[1]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        // Calls the named method (private too) with or without the value on every MonoBehaviour of this object.
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) received |= mb.Send(methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal static GameObject Clone(GameObject source, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(source, map);
            root.name = source.name + "(Clone)";
            // References held by the cloned components to objects of the cloned hierarchy point at their clones.
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform))
                    for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (f.GetValue(c) is Object old && map.TryGetValue(old, out Object clone)) f.SetValue(c, clone);
            if (parent != null) root.transform.SetParent(parent, false);
            root.Refresh();
            return root;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false) { mActive = source.mActive, layer = source.layer, hideFlags = source.hideFlags };
            map[source] = go;
            foreach (Component c in source.components)
            {
                // CloneFor copies every field of the component, private and non-serialized ones
                // included, whereas Unity's Instantiate copies only serialized fields and leaves
                // the rest at their defaults.
                Component copy = c.CloneFor(go);
                map[c] = copy;
                go.Attach(copy);
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.Link(go.transform);
            return go;
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            List<GameObject> tree = Tree();
            foreach (GameObject go in tree)
                foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) mb.Disable();
            foreach (GameObject go in tree)
                foreach (Component c in go.components.ToArray()) { c.Teardown(); c.destroyed = true; }
            transform.Unlink();
            foreach (GameObject go in tree)
            {
                go.destroyed = true;
                EngineLoop.objects.Remove(go);
            }
        }
    }
}
