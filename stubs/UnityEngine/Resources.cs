// Stand-in for Unity's UnityEngine.Resources, TextAsset and AssetBundle. Views (Resources/<path>.prefab,
// the plain one-node-a-line format; trailing "field=path" words set a component's serialized reference to
// the node at path below it, "field=value" a plain bool/number/string field, "m_IsActive=0" an inactive
// node) load as prefab assets; text
// files load as TextAsset; any other asset
// is art this project does not have and loads as a blank placeholder ("placeholder: <path>" is logged).
// An untyped load takes the placeholder's type from an art file <path>.<ext> when there is one (.mesh ->
// Mesh, .png/.jpg/.tga -> Texture2D, .mat -> Material, .anim -> AnimationClip, .wav/.mp3/.ogg -> AudioClip,
// .shader -> Shader); such files are empty blank-art markers (Resources/sampleModel.mesh and
// sampleTexture.png serve TestModelByScript), else it is a GameObject. A placeholder GameObject carries a
// blank-art Animation that answers any clip name with a blank 1 s clip.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] data = new byte[0];
        public string text { get { return Encoding.UTF8.GetString(data); } }
        public byte[] bytes { get { return data; } }
        internal static TextAsset FromFile(string file)
        {
            return new TextAsset { data = File.ReadAllBytes(file), objName = Path.GetFileNameWithoutExtension(file) };
        }
    }

    public sealed class AssetBundle : Object
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
    }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".json", ".csv", ".xml", ".bytes" };
        static readonly Dictionary<string, GameObject> views = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();
        static readonly HashSet<string> logged = new HashSet<string>();
        static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();
        static int assembliesRead;
        static readonly Dictionary<string, Type> artTypes = new Dictionary<string, Type>
        {
            { ".mesh", typeof(Mesh) }, { ".png", typeof(Texture2D) }, { ".jpg", typeof(Texture2D) }, { ".tga", typeof(Texture2D) },
            { ".mat", typeof(Material) }, { ".anim", typeof(AnimationClip) }, { ".wav", typeof(AudioClip) },
            { ".mp3", typeof(AudioClip) }, { ".ogg", typeof(AudioClip) }, { ".shader", typeof(Shader) },
        };

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance ?? typeof(Object);
            string file = Path.Combine(Engine.ResourcesRoot, path);
            if ((type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) && File.Exists(file + ".prefab"))
            {
                GameObject view = LoadView(path, file + ".prefab");
                return type == typeof(Object) || type == typeof(GameObject) ? view : view.GetComponent(type);
            }
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                string text = textExtensions.Select(e => file + e).FirstOrDefault(File.Exists);
                if (text != null) return TextAsset.FromFile(text);
                if (type == typeof(TextAsset)) return null;
            }
            if (type == typeof(Object))
                type = artTypes.Where(a => File.Exists(file + a.Key)).Select(a => a.Value).FirstOrDefault() ?? type;
            return Placeholder(path, type);
        }
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        internal static void ClearCache()
        {
            views.Clear();
            placeholders.Clear();
            logged.Clear();
        }

        static Object Placeholder(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            Object o;
            if (placeholders.TryGetValue(key, out o) && !o.destroyed) return o;
            if (logged.Add(path)) Debug.Log("placeholder: " + path);
            string name = Path.GetFileName(path);
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = NewAsset(name);
                go.AddComponent<Animation>().blankArt = true;
                o = type == typeof(Object) || type == typeof(GameObject) ? go : (go.GetComponent(type) ?? go.AddComponent(type));
            }
            else if (type == typeof(Texture2D) || type == typeof(Texture)) o = new Texture2D(2, 2);
            else if (type == typeof(Material)) o = new Material(Shader.Find("Diffuse"));
            else if (type == typeof(Shader)) o = Shader.Find(path);
            else if (typeof(ScriptableObject).IsAssignableFrom(type)) o = ScriptableObject.CreateInstance(type);
            else o = (Object)Activator.CreateInstance(type, true);
            o.objName = name;
            return placeholders[key] = o;
        }

        static GameObject NewAsset(string name)
        {
            GameObject go = new GameObject(name);
            go.isAsset = true;
            return go;
        }

        /// <summary>One node a line: its path below the root ("." = the root), then its components' class names.</summary>
        static GameObject LoadView(string path, string file)
        {
            GameObject root;
            if (views.TryGetValue(path, out root) && !root.destroyed) return root;
            root = NewAsset(Path.GetFileName(path));
            List<KeyValuePair<Transform, string>> references = new List<KeyValuePair<Transform, string>>();
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] tokens = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).TakeWhile(t => !t.StartsWith("#")).ToArray();
                // Trailing "field=path" words are the serialized references of the node's components.
                string[] fieldRefs = tokens.Reverse().TakeWhile(t => t.Contains("=")).Reverse().ToArray();
                tokens = tokens.Take(tokens.Length - fieldRefs.Length).ToArray();
                // Node names may hold spaces ("Scroll Bar"): the components are the trailing words
                // that name component classes, the rest is the path.
                int first = tokens.Length;
                while (first > 1 && FindType(tokens[first - 1]) != null) first--;
                string nodePath = string.Join(" ", tokens.Take(first));
                Transform node = root.transform;
                if (nodePath != ".")
                    foreach (string part in nodePath.Split('/'))
                    {
                        if (part.Length == 0 || part == ".") continue;
                        Transform child = node.Find(part);
                        if (child == null)
                        {
                            child = new GameObject(part).transform;
                            child.parent = node;
                        }
                        node = child;
                    }
                foreach (string typeName in tokens.Skip(first))
                {
                    Type t = FindType(typeName);
                    if (t == null) Debug.LogError("view " + path + ": no component class " + typeName);
                    else if (!node.gameObject.components.Any(c => c.GetType() == t)) node.gameObject.AddComponent(t);
                }
                foreach (string fieldRef in fieldRefs)
                    references.Add(new KeyValuePair<Transform, string>(node, fieldRef));
            }
            foreach (KeyValuePair<Transform, string> r in references)
                SetReference(path, r.Key, r.Value);
            return views[path] = root;
        }

        /// <summary>
        /// "field=path" sets the serialized field of a component on node to the node at path below it
        /// ("." = node itself): its GameObject, Transform or component of the field's type. A bool,
        /// number or string field takes the text after "=" as its value ("toggleOnClick=true").
        /// "m_IsActive=0" is the GameObject's own flag, as Unity serializes it: the node is inactive.
        /// </summary>
        static void SetReference(string view, Transform node, string fieldRef)
        {
            string name = fieldRef.Substring(0, fieldRef.IndexOf('='));
            string target = fieldRef.Substring(name.Length + 1);
            if (name == "m_IsActive")
            {
                node.gameObject.activeSelfFlag = target != "0";
                return;
            }
            Transform at = target == "." ? node : node.Find(target);
            foreach (Component c in node.gameObject.components)
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                {
                    System.Reflection.FieldInfo f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                    if (f == null) continue;
                    if (f.FieldType.IsPrimitive || f.FieldType == typeof(string))
                    {
                        f.SetValue(c, Convert.ChangeType(target, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                        return;
                    }
                    Object value = at == null ? null : f.FieldType == typeof(GameObject) ? at.gameObject : f.FieldType == typeof(Transform) ? at : (Object)at.gameObject.GetComponent(f.FieldType);
                    if (value == null) Debug.LogError("view " + view + ": nothing for " + fieldRef);
                    else f.SetValue(c, value);
                    return;
                }
            Debug.LogError("view " + view + ": no field " + name + " on " + node.name);
        }

        /// <summary>Component classes by Name and FullName, the first in the loaded assemblies winning; the
        /// index is read again only when a name is missing and more assemblies have been loaded since.</summary>
        static Type FindType(string name)
        {
            Type t;
            if (typesByName.TryGetValue(name, out t)) return t;
            System.Reflection.Assembly[] all = AppDomain.CurrentDomain.GetAssemblies();
            if (all.Length == assembliesRead) return null;
            assembliesRead = all.Length;
            typesByName.Clear();
            foreach (System.Reflection.Assembly a in all)
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                foreach (Type x in types)
                    if (typeof(Component).IsAssignableFrom(x) && !x.IsAbstract) { typesByName.TryAdd(x.Name, x); typesByName.TryAdd(x.FullName, x); }
            }
            return typesByName.TryGetValue(name, out t) ? t : null;
        }
    }
}
