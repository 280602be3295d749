// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour, and Unity's attributes.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go?.transform; } }
        internal override string NameOfObject() { return go != null ? go.name : objName; }
        internal override void RenameObject(string value) { if (go != null) go.name = value; else objName = value; }

        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public Component GetComponent(string type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() where T : Component { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return go.GetComponentsInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(false); }

        public Camera camera { get { return go.camera; } }
        public Animation animation { get { return go.animation; } }
        public Collider collider { get { return go.collider; } }
        public Renderer renderer { get { return go.renderer; } }
        public GUITexture guiTexture { get { return go.guiTexture; } }


        /// <summary>Engine-driven built-in components (NavMeshAgent, Animation) step here once a frame.</summary>
        internal virtual void EngineUpdate() { }
        internal virtual bool HasEngineUpdate { get { return false; } }

        /// <summary>Instantiate: copies the state of src (already mapped by the cloner) onto this fresh copy.</summary>
        internal void CopyFrom(Component src, Cloner cl)
        {
            if (this is Behaviour b) b.enabledFlag = ((Behaviour)src).enabledFlag;
            CopyState(src, cl);
            foreach (System.Reflection.FieldInfo f in Cloner.SerializedFields(GetType()))
                f.SetValue(this, cl.Remap(f.GetValue(src), 0));
        }
        /// <summary>The stand-in's own component state: all fields, arrays copied, references remapped.</summary>
        internal virtual void CopyState(Component src, Cloner cl)
        {
            foreach (System.Reflection.FieldInfo f in Cloner.EngineFields(GetType()))
            {
                object v = f.GetValue(src);
                f.SetValue(this, v is Object || v is Array ? cl.Remap(v, 0) : v);
            }
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (value == enabledFlag) return;
                enabledFlag = value;
                if (go != null && awoken && go.activeInHierarchy && this is MonoBehaviour)
                    Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
        internal bool isActiveAndEnabled { get { return enabledFlag && go != null && !destroyed && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine up to its first yield now; the frame loop runs the rest.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (destroyed || go == null || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }
        /// <summary>Starts the IEnumerator method of that name (public or not) on this object.</summary>
        public Coroutine StartCoroutine(string methodName, object value)
        {
            System.Reflection.MethodInfo m = null;
            for (Type t = GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == methodName && typeof(IEnumerator).IsAssignableFrom(x.ReturnType) && x.GetParameters().Length == (value == null ? 0 : 1));
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartCoroutine((IEnumerator)m.Invoke(this, value == null ? null : new[] { value }));
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this); }
        public static void print(object message) { Debug.Log(message); }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        /// <summary>
        /// Only the one-type constructor exists here. Unity's RequireComponent also takes two or
        /// three types, held in m_Type1 and m_Type2.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public string componentMenu;
        public AddComponentMenu(string menuName) { componentMenu = menuName; }
    }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public string menuItem;
        public ContextMenu(string name) { menuItem = name; }
    }
}
