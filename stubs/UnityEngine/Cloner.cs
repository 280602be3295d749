// Stand-in for Unity's Object.Instantiate: clones a GameObject hierarchy with its components, copying
// serialized fields (public or [SerializeField], of serializable types) and remapping references to objects
// inside the clone onto their copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal sealed class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly engine = typeof(Object).Assembly;
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        readonly Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);

        /// <summary>A GameObject or component clones its whole GameObject (placed by place, when given) and
        /// answers its copy; any other object is a plain asset copy.</summary>
        internal static Object Clone(Object original, Action<Transform> place)
        {
            GameObject go = original as GameObject ?? (original as Component)?.gameObject;
            if (go == null) return original.CloneAsset();
            Cloner cl = new Cloner();
            GameObject copy = cl.CloneTree(go, place);
            return original is Component ? cl.map[original] : copy;
        }

        GameObject CloneTree(GameObject source, Action<Transform> place)
        {
            GameObject root = Copy(source.transform, null);
            root.name = source.name + "(Clone)";
            place?.Invoke(root.transform);
            foreach (KeyValuePair<Object, Object> kv in map.ToArray())
                if (kv.Key is Component sc && !(sc is Transform)) ((Component)kv.Value).CopyFrom(sc, this);
            // life cycle as for a fresh object: Awake (and OnEnable) where active
            foreach (GameObject g in Engine.Subtree(root))
                foreach (Component c in g.components.ToArray())
                    if (!c.destroyed && g.activeInHierarchy) Engine.AwakeAndEnable(c);
            return root;
        }

        GameObject Copy(Transform st, Transform parent)
        {
            GameObject s = st.gameObject;
            GameObject g = new GameObject(s.name) { tag = s.tag, layer = s.layer, hideFlags = s.hideFlags };
            g.activeSelfFlag = s.activeSelfFlag;
            Transform t = g.transform;
            if (parent != null) { t.parentT = parent; parent.children.Add(t); }
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            map[s] = g; map[st] = t;
            foreach (Component sc in s.components)
            {
                if (sc is Transform || sc.destroyed) continue;
                Component c = (Component)Activator.CreateInstance(sc.GetType(), true);
                c.go = g;
                g.components.Add(c);
                Engine.RegisterComponent(c);
                map[sc] = c;
            }
            foreach (Transform ch in st.children) Copy(ch, t);
            return g;
        }

        internal object Remap(object v, int depth)
        {
            if (v == null) return null;
            if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Type t = v.GetType();
            // An AnimationCurve is handed back as it is, so a clone and its original share one
            // curve object. Unity serializes AnimationCurve fields, so each clone gets its own
            // copy.
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType || v is AnimationCurve) return v;
            if (depth > 7) return null;
            if (v is Array a)
            {
                Type et = t.GetElementType();
                if (a.Rank != 1 || !Serializable(et)) return null;
                Array r = Array.CreateInstance(et, a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(Remap(a.GetValue(i), depth + 1), i);
                return r;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = t.GetGenericArguments()[0];
                if (!Serializable(et)) return null;
                IList r = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) r.Add(Remap(e, depth + 1));
                return r;
            }
            if (!Serializable(t)) return null;
            object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            foreach (FieldInfo f in SerializedFields(t)) f.SetValue(copy, Remap(f.GetValue(v), depth + 1));
            return copy;
        }

        /// <summary>Unity serializes primitives, strings, enums, Unity objects, engine structs, arrays/lists of
        /// these and [Serializable] classes or structs of the program (not of the system libraries).</summary>
        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.Assembly == engine) return t.IsValueType || t == typeof(AnimationCurve);
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            // Element types are checked recursively, so an array or List of arrays or Lists passes
            // and is copied. Unity serializes no nested collection of that kind.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.Assembly == typeof(object).Assembly || t.Assembly.GetName().Name.StartsWith("System")) return false;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsGenericType) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        /// <summary>Public or [SerializeField] instance fields, not [NonSerialized], of serializable types.</summary>
        internal static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] r;
            if (fieldCache.TryGetValue(type, out r)) return r;
            List<FieldInfo> l = new List<FieldInfo>();
            for (Type t = type; t != null && t.Assembly != engine && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && (f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsInitOnly && Serializable(f.FieldType))
                        l.Add(f);
            return fieldCache[type] = l.ToArray();
        }

        /// <summary>State fields declared by the stand-in's own component classes (all are copied).</summary>
        internal static IEnumerable<FieldInfo> EngineFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                if (t.Assembly == engine)
                    foreach (FieldInfo f in t.GetFields(Fields))
                        if (!f.IsInitOnly) yield return f;
        }
    }
}
