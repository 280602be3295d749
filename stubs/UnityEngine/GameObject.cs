// Stand-in for Unity's UnityEngine.GameObject: components, activation down the hierarchy, messages, Find.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        /// <summary>Prefab asset (view template): never active in the scene, never updated, not a root.</summary>
        internal bool isAsset;
        internal bool dontDestroyOnLoad;
        Transform trans;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            objName = name;
            trans = new Transform();
            trans.go = this;
            trans.awoken = true;
            this.components.Add(trans);
            Engine.Register(this);
            foreach (Type t in components) AddComponent(t);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return trans; } }
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, whose tag setter throws a
        /// UnityException when the tag is not defined in the tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelfFlag; } }
        /// <summary>Active itself and all its parents (ignores the asset flag).</summary>
        internal bool activeChain
        {
            get
            {
                for (Transform t = trans; t != null; t = t.parentT)
                    if (!t.go.activeSelfFlag) return false;
                return true;
            }
        }
        public bool activeInHierarchy
        {
            get
            {
                Transform t = trans;
                for (; ; t = t.parentT)
                {
                    if (!t.go.activeSelfFlag) return false;
                    if (t.parentT == null) return !t.go.isAsset && !t.go.destroyed;
                }
            }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfFlag) return;
            List<KeyValuePair<GameObject, bool>> before = Engine.ActiveStates(this);
            activeSelfFlag = value;
            Engine.ApplyActiveChanges(before);
        }

        /// <summary>
        /// This overload is internal in this stub, while Unity's GameObject.AddComponent(Type) is
        /// public. Only the generic form can be called from outside the assembly here.
        /// </summary>
        internal Component AddComponent(Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            if (type == typeof(Transform)) return trans;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.m_Type0 != null && GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            Engine.RegisterComponent(c);
            if (activeInHierarchy) Engine.AwakeAndEnable(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (!c.destroyed && c.GetType().Name == type) return c;
            return null;
        }
        internal Component[] GetComponents(Type type)
        {
            List<Component> r = new List<Component>();
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) r.Add(c);
            return r.ToArray();
        }
        public T[] GetComponents<T>() where T : Component { return Engine.Cast<T>(GetComponents(typeof(T))); }

        internal Component GetComponentInChildren(Type type)
        {
            Component[] r = GetComponentsInChildren(type, false);
            return r.Length > 0 ? r[0] : null;
        }
        public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }
        internal Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> r = new List<Component>();
            if (includeInactive || activeChain) Collect(this, type, includeInactive, r);
            return r.ToArray();
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return Engine.Cast<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
        public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
        static void Collect(GameObject go, Type type, bool includeInactive, List<Component> r)
        {
            foreach (Component c in go.components)
                if (!c.destroyed && type.IsInstanceOfType(c)) r.Add(c);
            foreach (Transform child in go.trans.children)
                if (includeInactive || child.go.activeSelfFlag) Collect(child.go, type, includeInactive, r);
        }

        // Unity 4 shortcut properties
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Engine.Message(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool any = false;
            foreach (GameObject go in Engine.Subtree(this))
                if (go.activeInHierarchy && Engine.Message(go, methodName, parameter)) any = true;
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        /// <summary>Finds an active GameObject by name, or by path "a/b" ("/a/b" starts at a root).</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            bool fromRoot = name.StartsWith("/");
            foreach (GameObject go in Engine.AllObjects())
            {
                if (go.objName != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
                Transform t = go.trans;
                int i = parts.Length - 1;
                while (i > 0 && t.parentT != null && t.parentT.go.objName == parts[i - 1]) { t = t.parentT; i--; }
                if (i == 0 && (!fromRoot || t.parentT == null)) return go;
            }
            return null;
        }
    }
}
