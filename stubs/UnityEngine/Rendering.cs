// Stand-in for Unity's UnityEngine rendering types (Camera, Renderer, Material, Shader, Texture, Mesh ...).
// Nothing is drawn: they hold what is set on them; Camera maps between world, screen and viewport; GUI.Button
// reports the presses the host queues with Engine.PressGUIButton.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Camera converts points through viewport space, where the half-extent at a depth comes from
    /// orthographicSize or fieldOfView and the pixel rect's aspect. Renderers and meshes keep plain
    /// arrays, copied through the Material copy constructor and Mesh.CopyFrom.
    /// </summary>
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }
    public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0.02f);
        /// <summary>Viewport rectangle (0..1) on the 960x640 screen.</summary>
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Rect pixelRect { get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } }
        public float aspect { get { Rect p = pixelRect; return p.height == 0 ? 1f : p.width / p.height; } }

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main { get { return allCameras.FirstOrDefault(c => c.go.tag == "MainCamera"); } }
        /// <summary>Enabled cameras in active GameObjects.</summary>
        public static Camera[] allCameras
        {
            get
            {
                return Engine.AllObjects().Where(g => g.activeInHierarchy)
                    .SelectMany(g => g.GetComponents<Camera>()).Where(c => c.enabled).ToArray();
            }
        }

        // camera space: +z looks forward, scale of the transform ignored (as Unity's view matrix)
        Vector3 ToCamera(Vector3 world) { return Quaternion.Inverse(transform.rotation) * (world - transform.position); }
        Vector3 FromCamera(Vector3 local) { return transform.rotation * local + transform.position; }
        Vector2 HalfExtent(float z)
        {
            float h = orthographic ? orthographicSize : Mathf.Abs(z) * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(h * aspect, h);
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            Rect p = pixelRect;
            return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z);
        }
        internal Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 l = ToCamera(position);
            Vector2 e = HalfExtent(l.z);
            return new Vector3((l.x / e.x + 1f) * 0.5f, (l.y / e.y + 1f) * 0.5f, l.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector2 e = HalfExtent(position.z);
            return FromCamera(new Vector3((position.x * 2f - 1f) * e.x, (position.y * 2f - 1f) * e.y, position.z));
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return ViewportToWorldPoint(new Vector3((position.x - p.x) / p.width, (position.y - p.y) / p.height, position.z));
        }
        /// <summary>The ray from the near plane through the screen point (z ignored).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(near, ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f)) - near);
        }
    }

    public class Renderer : Component
    {
        Material[] mats = new Material[0];
        bool instanced;
        public bool enabled { get; set; } = true;
        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        public Material sharedMaterial
        {
            get { return mats.Length > 0 ? mats[0] : null; }
            set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; instanced = false; }
        }
        public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = value == null ? new Material[0] : (Material[])value.Clone(); instanced = false; } }
        /// <summary>As Unity: the first access gives this renderer its own copies of the shared materials.</summary>
        public Material material
        {
            get { Instance(); return mats.Length > 0 ? mats[0] : null; }
            set { sharedMaterial = value; instanced = true; }
        }
        public Material[] materials { get { Instance(); return (Material[])mats.Clone(); } set { sharedMaterials = value; instanced = true; } }
        internal override void CopyState(Component src, Cloner cl)
        {
            base.CopyState(src, cl);
            instanced = false; // a clone shares the materials until it asks for its own
        }
        void Instance()
        {
            if (instanced) return;
            instanced = true;
            for (int i = 0; i < mats.Length; i++)
                if (mats[i] != null) mats[i] = new Material(mats[i]) { name = mats[i].name + " (Instance)" };
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        /// <summary>No skinning runs here: the baked mesh is a copy of the shared mesh.</summary>
        public void BakeMesh(Mesh mesh) { if (sharedMesh != null) mesh.CopyFrom(sharedMesh); }
    }
    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>
        /// Returns the shared mesh itself, creating an empty one only when none is set. Unity
        /// instead gives the filter its own copy of the shared mesh on the first read of mesh.
        /// </summary>
        public Mesh mesh { get { return sharedMesh ?? (sharedMesh = new Mesh()); } set { sharedMesh = value; } }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, Matrix4x4> globals = new Dictionary<string, Matrix4x4>();
        /// <summary>No shader code exists here: each name stands for one shader object holding that name.</summary>
        public static Shader Find(string name)
        {
            Shader s;
            // Any name, known or not, gets a shader here, whereas Unity's Shader.Find returns null
            // for a name it cannot find.
            if (!shaders.TryGetValue(name, out s) || s.destroyed) shaders[name] = s = new Shader { objName = name };
            return s;
        }
        public static void SetGlobalMatrix(string propertyName, Matrix4x4 mat) { globals[propertyName] = mat; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        int queue = -1;
        public Material(Shader shader) { this.shader = shader; objName = ""; }
        public Material(Material source)
        {
            shader = source.shader;
            foreach (var kv in source.props) props[kv.Key] = kv.Value;
            queue = source.queue;
            objName = source.objName;
        }
        internal override Object CloneAsset() { return new Material(this) { objName = objName + "(Clone)" }; }
        public Shader shader { get; set; }
        /// <summary>
        /// With no queue set, this always reads 2000, whatever the shader. In Unity an unset queue
        /// (-1) reads the shader's own render queue.
        /// </summary>
        public int renderQueue { get { return queue >= 0 ? queue : 2000; } set { queue = value; } }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        /// <summary>Without shader sources, a property exists once it has been set.</summary>
        public bool HasProperty(string propertyName) { return props.ContainsKey(propertyName); }
        public void SetTexture(string propertyName, Texture texture) { props[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { object v; return props.TryGetValue(propertyName, out v) ? v as Texture : null; }
        public void SetVector(string propertyName, Vector4 vector) { props[propertyName] = vector; }
        public void SetFloat(string propertyName, float value) { props[propertyName] = value; }
        public void SetColor(string propertyName, Color color) { props[propertyName] = color; }
        public Color GetColor(string propertyName) { object v; return props.TryGetValue(propertyName, out v) && v is Color x ? x : new Color(0, 0, 0, 0); }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public sealed class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            base.width = width;
            base.height = height;
            this.format = format;
            pixels = new Color[Math.Max(0, width * height)];
        }
        public TextureFormat format { get; private set; }
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
        }
        /// <summary>
        /// Out-of-range coordinates are always clamped here, so GetPixelBilinear clamps at the
        /// edges too. Unity clamps or repeats them according to wrapMode.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            if (width == 0 || height == 0) return new Color(0, 0, 0, 0);
            x = Mathf.Clamp(x, 0, width - 1); y = Mathf.Clamp(y, 0, height - 1);
            return pixels[y * width + x];
        }
        /// <summary>Bilinear sample at normalised coordinates (u, v).</summary>
        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * width - 0.5f, y = v * height - 0.5f;
            int x0 = Mathf.FloorToInt(x), y0 = Mathf.FloorToInt(y);
            float fx = x - x0, fy = y - y0;
            Color a = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx);
            Color b = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
            return Color.Lerp(a, b, fy);
        }
        /// <summary>
        /// Does nothing here, while in Unity Apply uploads the pixels changed by SetPixel to the
        /// GPU.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
    }

    public struct BoneWeight
    {
        public int boneIndex0 { get; set; }
        public int boneIndex1 { get; set; }
        public int boneIndex2 { get; set; }
        public int boneIndex3 { get; set; }
        public float weight0 { get; set; }
        public float weight1 { get; set; }
        public float weight2 { get; set; }
        public float weight3 { get; set; }
    }

    public sealed class Mesh : Object
    {
        List<int[]> subMeshes = new List<int[]> { new int[0] };
        /// <summary>
        /// The channel getters below hand out these arrays themselves, whereas Unity returns
        /// copies, so writing into an array read from a mesh changes that mesh here.
        /// </summary>
        Vector3[] mVertices = new Vector3[0], mNormals = new Vector3[0];
        Vector4[] mTangents = new Vector4[0];
        Vector2[] mUv = new Vector2[0], mUv2 = new Vector2[0];
        Color[] mColors = new Color[0];
        BoneWeight[] mBoneWeights = new BoneWeight[0];
        Matrix4x4[] mBindposes = new Matrix4x4[0];
        // As in Unity, setting null clears the channel: it reads back as an empty array.
        public Vector3[] vertices { get { return mVertices; } set { mVertices = value ?? new Vector3[0]; } }
        public Vector3[] normals { get { return mNormals; } set { mNormals = value ?? new Vector3[0]; } }
        public Vector4[] tangents { get { return mTangents; } set { mTangents = value ?? new Vector4[0]; } }
        public Vector2[] uv { get { return mUv; } set { mUv = value ?? new Vector2[0]; } }
        public Vector2[] uv2 { get { return mUv2; } set { mUv2 = value ?? new Vector2[0]; } }
        public Color[] colors { get { return mColors; } set { mColors = value ?? new Color[0]; } }
        public BoneWeight[] boneWeights { get { return mBoneWeights; } set { mBoneWeights = value ?? new BoneWeight[0]; } }
        public Matrix4x4[] bindposes { get { return mBindposes; } set { mBindposes = value ?? new Matrix4x4[0]; } }
        public Bounds bounds { get; set; }
        public int subMeshCount
        {
            get { return subMeshes.Count; }
            set { while (subMeshes.Count < value) subMeshes.Add(new int[0]); if (value >= 0 && subMeshes.Count > value) subMeshes.RemoveRange(value, subMeshes.Count - value); }
        }
        /// <summary>
        /// Setting triangles leaves bounds as they were, while Unity recalculates the bounding
        /// volume when triangles are assigned.
        /// </summary>
        public int[] triangles { get { return subMeshes.SelectMany(s => s).ToArray(); } set { subMeshes = new List<int[]> { value ?? new int[0] }; } }
        /// <summary>
        /// The topology argument is ignored and not stored, unlike Unity, which keeps it per
        /// submesh. The indices are later read as triangles by triangles and RecalculateNormals.
        /// </summary>
        public void SetIndices(int[] indices, MeshTopology topology, int submesh)
        {
            if (submesh >= subMeshCount) subMeshCount = submesh + 1;
            subMeshes[submesh] = indices ?? new int[0];
        }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            Bounds b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        public void RecalculateNormals()
        {
            Vector3[] n = new Vector3[vertices.Length];
            int[] t = triangles;
            for (int i = 0; i + 2 < t.Length; i += 3)
            {
                Vector3 f = Vector3.Cross(vertices[t[i + 1]] - vertices[t[i]], vertices[t[i + 2]] - vertices[t[i]]);
                n[t[i]] += f; n[t[i + 1]] += f; n[t[i + 2]] += f;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            normals = n;
        }
        internal void CopyFrom(Mesh m)
        {
            vertices = (Vector3[])m.vertices.Clone(); normals = (Vector3[])m.normals.Clone(); tangents = (Vector4[])m.tangents.Clone();
            uv = (Vector2[])m.uv.Clone(); uv2 = (Vector2[])m.uv2.Clone(); colors = (Color[])m.colors.Clone();
            boneWeights = (BoneWeight[])m.boneWeights.Clone(); bindposes = (Matrix4x4[])m.bindposes.Clone();
            subMeshes = m.subMeshes.Select(s => (int[])s.Clone()).ToList(); bounds = m.bounds;
        }
        internal override Object CloneAsset() { Mesh c = new Mesh { objName = objName + "(Clone)" }; c.CopyFrom(this); return c; }
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = Color.gray;
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static Material skybox { get; set; }
    }

    public sealed class Projector : Behaviour
    {
        public Material material { get; set; }
        public float nearClipPlane { get; set; } = 0.1f;
        public float farClipPlane { get; set; } = 100f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 10f;
    }

    public sealed class GUITexture : Behaviour
    {
        public Texture texture { get; set; }
        public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset { get; set; }
    }

    public sealed class ParticleSystem : Component
    {
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Stops only this system, whereas Unity's Stop() also stops child systems by default.
        /// </summary>
        public void Stop() { isPlaying = false; }
        public void Play(bool withChildren)
        {
            isPlaying = true;
            if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.isPlaying = true;
        }
    }

    /// <summary>Editor drawing helpers: nothing is drawn.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    /// <summary>Immediate-mode GUI: nothing is shown; a button reports a press the host queued with
    /// Engine.PressGUIButton(text). Callable only from OnGUI, as in Unity.</summary>
    public static class GUI
    {
        public static bool Button(Rect position, string text)
        {
            if (!Engine.InGUI) throw new ArgumentException("You can only call GUI functions from inside OnGUI.");
            return Engine.TakeGUIPress(text);
        }
    }
}
