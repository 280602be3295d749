/*
 * Builds one placed scene object from a parsed model that the scene shares by name. Initialize
 * gets or creates that parser and copies its mesh. It then bakes scale, lightmap UV remapping,
 * sway data and reversed winding into the copy, and builds one material per source material
 * through the scene's shared material and texture lists. LoadBuilding must follow Initialize: it
 * creates the GameObject with either a skinned renderer plus copied bones and clips, or a plain
 * mesh renderer. CreateBoxCollider needs that GameObject. The static name tests pick which models
 * sway, get colliders or use particular shaders.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;

public class SceneBuilding 
{
    public string name;
    public string id;
    public Vector3 position;
    public Quaternion rotation;
    /// <summary>
    /// Uniform scale that Initialize bakes into the mesh copy, after which it is reset to 1. The
    /// transform itself is never scaled.
    /// </summary>
    public float scale;
    /// <summary>
    /// Initialize sets this for matching names or alpha-tested models, but it can also arrive
    /// already true. Either way it turns on the sway setup and sway shaders.
    /// </summary>
    public bool shaky;
    /// <summary>
    /// Sway parameters, packed in this order into _RockScale. All four at zero counts as unset, and
    /// ApplyShakyColor substitutes defaults.
    /// </summary>
    public float shakyX, shakyY, shakyZ, shakyW;
    /// <summary>
    /// Height range sent to _RockScaleY as (minY, maxY - minY). maxY is rounded to 1, 2 or 5, or
    /// set to 0 for the leaf model.
    /// </summary>
    public float maxY, minY;
    public string alias;
    public int level = 0;
    /// <summary>
    /// Per-material lightmap data, indexed by material slot in CreateMaterial. Entry 0 also drives
    /// the UV2 remap for the whole mesh. Null means no lightmap.
    /// </summary>
    public BuildingBeastData[] beastData;

    [HideInInspector]
    public GameObject gameObject;
    [HideInInspector]
    public Mesh mesh;
    [HideInInspector]
    public List<Material> materials;

    private Scene scene;
    /// <summary>
    /// Shared with every building of the same name through the scene. Its mesh is only read here,
    /// never written.
    /// </summary>
    private ModelKLD2Parser parser;
    private bool isAndroidPlatform;

    public SceneBuilding(Scene scene)
    {
        this.scene = scene;
        this.gameObject = null;
        this.mesh = null;
        this.parser = null;
    }

    /// <summary>
    /// Matches the first underscore-plus-digits run in a texture name. SetMaterialTexture turns
    /// that run into a render queue offset.
    /// </summary>
    public static Regex textureNameNumRegex = new Regex("_\\d+");

    /// <summary>
    /// Model names that sway. IsBigCollide also accepts every name this accepts.
    /// </summary>
    public static bool IsShake(string name)
    {
        return name.StartsWith("tangguo_shu") || name.StartsWith("tangguo_tree") || name == "magma1_wujian_06" || name == "magma1_wujian_07" ||
            name == "magma1_wujian_09" || name == "magma1_wujian_10" || name == "magma1_wujian_16";
    }

    /// <summary>
    /// Accepts only the two prefix rules that IsShake also has.
    /// </summary>
    public static bool IsSlowShake(string name)
    {
        return name.StartsWith("tangguo_shu") || name.StartsWith("tangguo_tree");
    }

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, the 06, 07 and 11 exclusions apply only to the
    /// forst_zhiwu prefix, and the three alien1 exclusions only to their parenthesised prefix.
    /// </summary>
    public static bool IsGlass(string name)
    {
        return name.StartsWith("forst_zhiwu") && name != "forst_zhiwu06" && name != "forst_zhiwu07" && name != "forst_zhiwu11" ||
            name == "magma1_wujian_20" || name == "magma1_wujian_22" || name == "magma1_wujian_21" || name.StartsWith("tomb_zhiwu") ||
                name == "sand1_zhiwu_01" || name == "sand1_zhiwu_02" || name == "sand1_zhiwu_03" || name == "sand1_zhiwu_22" || name == "sand1_zhiwu_10" ||
                (name.StartsWith("alien1_zhiwu") && name != "alien1_zhiwu02" && name != "alien1_zhiwu03" && name != "alien1_zhiwu04");
    }

    /// <summary>
    /// The single leaf model. ApplyShakyColor gives it maxY 0, which CreateMaterial reads to pick a
    /// leaf shader.
    /// </summary>
    public static bool IsLeaf(string name)
    {
        return name == "forst_zhiwu07";
    }

    public static bool IsTree(string name)
    {
        return name == "sand1_zhiwu_08" || name == "sand1_zhiwu_09" || name.StartsWith("alien1_luan");
    }

    public static bool IsFlag(string name)
    {
        return name == "hell1_wujian_10" || name == "hell1_wujian_12" || name == "hell1_wujian_02";
    }

    public static bool IsSmallCollide(string name)
    {
        return name == "sand1_zhiwu_08" || name == "sand1_zhiwu_09";
    }

    public static bool IsTallCollide(string name)
    {
        return name == "alien1_shitou07" || name == "alien1_shitou08" || name == "sand1_wujian_06";
    }

    /// <summary>
    /// Accepts every name that IsSmallCollide or IsShake accepts.
    /// </summary>
    public static bool IsBigCollide(string name)
    {
        return name == "sand1_zhiwu_08" || name == "sand1_zhiwu_09" || IsShake(name);
    }

    public static bool IsCameraHide(string name)
    {
        return name == "forst_zhiwu07" || name == "forst_zhiwu11" || name.StartsWith("tomb_shu_") || name == "alien1_shitou07" || name == "alien1_shitou08" || name.StartsWith("tomb_men") ||
            name == "magma1_wujian_15" || name == "sand1_wujian_06" || name.StartsWith("sand1_zhuzi_05");
    }

    /// <summary>
    /// Must run before LoadBuilding, which uses the parser, mesh and materials set here. The block
    /// argument is not read.
    /// </summary>
    public void Initialize(TerrainBlock block)
    {
        this.parser = scene.GetShareParser(name);

        if (parser == null)
        {
            // The new parser is registered before parsing, so later buildings with this name reuse
            // it even when the asset was missing.
            parser = new ModelKLD2Parser();
            parser.name = name;
            scene.shareParser[name] = parser;
            TextAsset asset = Resources.Load("Map/Models/" + name) as TextAsset;
            if (asset == null)
            {
                Debug.LogWarning("building model " + name + " kld not found.");
            }
            // Parsing still runs on a missing asset; only the warning above marks that case.
            parser.ParseMeshAndMaterials(asset);
        }

        // Counts the buildings that share this parser.
        parser.useCount++;

        if(parser.mesh == null)
        {
            Debug.Log("MESH EMPTY");
        }

        // Instantiate makes a copy, so the per-building edits below change this mesh and not the
        // parser's shared one.
        this.mesh = UnityEngine.Object.Instantiate(parser.mesh) as Mesh;

        this.mesh.hideFlags = HideFlags.DontSave;
        this.mesh.name = name;

        List<SimpleMaterial> sourceMaterials = parser.materials;
        // Only the first source material decides whether the whole building is treated as
        // alpha-tested.
        bool hasAlphaTest = sourceMaterials.Count > 0 && sourceMaterials[0].hasAlphaTest;
        // Each Apply step reads from the parser's mesh and writes into the copy. Scaling runs
        // first, so ApplyShakyColor measures scaled heights.
        ApplyVerticeScale(mesh, parser.mesh);
        ApplyLightMapScaleToUV2(mesh, parser.mesh);
        if (name.StartsWith("shake_") || IsGlass(name) || IsFlag(name) || IsLeaf(name) || IsTree(name) || IsShake(name) || hasAlphaTest)
        {
            this.shaky = true;
        }
        if (shaky)
        {
            ApplyShakyColor(mesh);
        }

        // Winding is reversed only for alpha test without alpha blending. ApplyInventTriangles
        // itself acts only when lightmap data exists.
        if (hasAlphaTest && !Scene.useAlphaBlend)
        {
            ApplyInventTriangles(mesh, parser.mesh);
        }

        // Materials are built in slot order, and slot j also selects beastData[j].
        this.materials = new List<Material>();
        for (int j = 0; j < sourceMaterials.Count; j++)
        {
            this.materials.Add(CreateMaterial(j, sourceMaterials[j]));
        }
    }

    /// <summary>
    /// Multiplies every source vertex, and the bounds' centre and size, by scale. For example,
    /// scale 2 moves (1, 0.5, 0) to (2, 1, 0). A scale of exactly 1 leaves the copy as
    /// instantiated.
    /// </summary>
    private void ApplyVerticeScale(Mesh mesh, Mesh sourceMesh)
    {
        if (this.scale == 1.0f)
        {
            return;
        }

        Vector3[] vertices = sourceMesh.vertices;
        Vector3[] vertices2 = new Vector3[vertices.Length];
        for (int m = 0; m < vertices.Length; m++)
        {
            vertices2[m] = vertices[m] * this.scale;
        }
        mesh.vertices = vertices2;
        mesh.bounds = new Bounds(sourceMesh.bounds.center * this.scale, sourceMesh.bounds.size * this.scale);
        // Reset so a later call does not scale again; the mesh now carries the scale.
        this.scale = 1.0f;
    }

    /// <summary>
    /// Remaps source UV2 into this building's lightmap area as u' = u·scaleU + offsetU, and
    /// likewise for v. For example, u 0.5 with scale 0.25 and offset 0.5 becomes 0.625. Without
    /// lightmap data UV2 stays as copied.
    /// </summary>
    private void ApplyLightMapScaleToUV2(Mesh mesh, Mesh sourceMesh)
    {
        if (beastData != null)
        {
            BuildingBeastData data = beastData[0];

            Vector2[] vec2 = sourceMesh.uv2;
            Vector2[] vec3 = new Vector2[vec2.Length];
            for (int i = 0; i < vec2.Length; i++)
            {
                vec3[i] = new Vector2(vec2[i].x * data.scaleU + data.offsetU, vec2[i].y * data.scaleV + data.offsetV);
            }
            mesh.uv2 = vec3;
        }
    }

    /// <summary>
    /// Writes the index list back to front, which also reverses each triangle. For example, (0,1,2,
    /// 2,1,3) becomes (3,1,2, 2,1,0). This flips winding, so back-face culling keeps the opposite
    /// side.
    /// </summary>
    private void ApplyInventTriangles(Mesh mesh, Mesh sourceMesh)
    {
        if (this.beastData != null)
        {
            int[] oldTriangles = sourceMesh.triangles;
            int[] triangles = new int[oldTriangles.Length];
            int num = oldTriangles.Length;
            for (int i = 0; i < num; i++)
            {
                triangles[i] = oldTriangles[num - 1 - i];
            }
            mesh.triangles = triangles;
        }
    }

    /// <summary>
    /// Clears the copy's vertex colours and fills in the sway parameters and height range that
    /// CreateMaterial packs into shader vectors.
    /// </summary>
    private void ApplyShakyColor(Mesh mesh)
    {
        // When all four are zero, the defaults 0.05, 0, 0.05, 50 are filled in.
        if (this.shakyX == 0 && this.shakyY == 0 && this.shakyZ == 0 && this.shakyW == 0)
        {
            this.shakyX = 0.05f;
            this.shakyY = 0.0f;
            this.shakyZ = 0.05f;
            this.shakyW = 50f;
        }
        mesh.colors = null;
        this.minY = 0f;
        // maxY 0 is the marker CreateMaterial checks to choose the leaf shader.
        if (IsLeaf(name))
        {
            this.maxY = 0.0f;
        }
        else
        {
            Vector3[] vertices = mesh.vertices;
            this.maxY = float.MinValue;
            for (int n = 0; n < vertices.Length; n++)
            {
                float y = vertices[n].y;
                if (y > this.maxY)
                {
                    this.maxY = y;
                }
            }
            // Buckets the tallest vertex: below 1 gives 1, below 3 gives 2, anything else gives 5.
            // A top at 2.4 gives 2 and one at 0.6 gives 1. An empty mesh leaves float.MinValue,
            // which lands in the first bucket.
            if (maxY < 1.0f)
            {
                this.maxY = 1.0f;
            }
            else if (maxY < 3.0f)
            {
                this.maxY = 2.0f;
            }
            else
            {
                this.maxY = 5.0f;
            }
        }
    }

    /// <summary>
    /// Describes the slot as a SimpleMaterial clone plus lightmap and sway data. If
    /// GetShareMaterial returns an entry, that entry's material is reused. Otherwise it registers
    /// the clone, builds a Unity material whose shader depends on lightmap, alpha test, reflection
    /// and name tests, and stores the material on the clone.
    /// </summary>
    private Material CreateMaterial(int meshID, SimpleMaterial source)
    {
        // A source already bound to a Unity material logs and yields a null slot.
        if (source.material != null)
        {
            Debug.Log("ERROR");
            return null;
        }

        SimpleMaterial simpleMaterial = source.Clone();

        simpleMaterial.hasBeastData = this.beastData != null ? true : false;

        if (this.beastData != null)
        {
            // Each slot reads its own entry, so beastData needs one entry per source material.
            BuildingBeastData buildingBeastData = this.beastData[meshID];
            int lightMapIndex = buildingBeastData.frameBufferIndex;
            simpleMaterial.lightMap = scene.terrain.buildingLightMaps[lightMapIndex].texture;
            Vector4 lightmapScale = default(Vector4);
            LightMapInfo lightMapInfo = scene.terrain.buildingLightMaps[lightMapIndex];
            lightmapScale.x = lightMapInfo.scaleR;
            lightmapScale.y = lightMapInfo.scaleG;
            lightmapScale.z = lightMapInfo.scaleB;
            // The lightmap's per-channel scale, with w fixed at 1.
            lightmapScale.w = 1.0f;
            simpleMaterial.lightmapScale = lightmapScale;
            // Sway vectors are filled in only when lightmap data is present.
            if (this.shaky)
            {
                simpleMaterial.rockScale = new Vector4(shakyX, shakyY, shakyZ, shakyW);
                simpleMaterial.rockScaleY = new Vector4(minY, maxY - minY);
            }
        }

        SimpleMaterial shareMaterial = scene.GetShareMaterial(simpleMaterial);
        if (shareMaterial != null)
        {
            return shareMaterial.material;
        }
        // The clone is listed before its Unity material exists; each return path below fills in
        // its material field.
        scene.shareMaterials.Add(simpleMaterial);
        
        Material material;

        // Without lightmap data only textures are bound; cutoff, lightmap and sway parameters are
        // not set.
        if (beastData == null)
        {
            // 没有光照图
            if (isAndroidPlatform)
                material = new Material(Shader.Find("KLShader/BuildingNoLightMap_Android"));
            else
                material = new Material(Shader.Find("KLShader/BuildingNoLightMap"));
            material.hideFlags = HideFlags.DontSave;
            this.SetMaterialTexture(simpleMaterial, material);
            simpleMaterial.material = material;
            return material;
        }

        if (!simpleMaterial.hasAlphaTest)
        {
            // 没有alpha贴图
            if (scene.reflectTex != null)
            {
                material = new Material(Shader.Find("KLShader/BuildingTextures_Refl"));

                material.SetTexture("_Reflection", scene.reflectTex);
                material.SetFloat("_ReflectPower", scene.reflectPower);
            }
            else if (IsShake(name))
            {
                material = new Material(Shader.Find("KLShader/BuildingTextures"));
            }
            else if (IsTree(name))
            {
                material = new Material(Shader.Find("KLShader/BuildingRock_Tree"));
            }
            else if (IsFlag(name))
            {
                material = new Material(Shader.Find("KLShader/BuildingRock_Flag"));
            }
            else if (this.shaky)
            {
                material = new Material(Shader.Find("KLShader/BuildingRock_Soild"));
            }
            else
            {
                material = new Material(Shader.Find("KLShader/BuildingTextures"));
            }
        }
        else
        {
            if (this.shaky)
            {
                // maxY 0 marks the leaf model, as set in ApplyShakyColor.
                if (this.maxY == 0)
                {
                    material = new Material(Shader.Find(Scene.useAlphaBlend ? "KLShader/BuildingLeaf_Blend" : "KLShader/BuildingLeaf"));
                }
                else
                {
                    material = new Material(Shader.Find(Scene.useAlphaBlend ? "KLShader/BuildingRock_Blend" : "KLShader/BuildingRock"));
                }
            }
            else
            {
                material = new Material(Shader.Find("KLShader/BuildingAlphaTest"));
            }
        }
        material.hideFlags = HideFlags.DontSave;
        this.SetMaterialTexture(simpleMaterial, material);
        // Every lightmapped material gets all five parameters, even when its shader is opaque or
        // the sway vectors are zero.
        material.SetFloat("_Cutoff", simpleMaterial.alphaThreshold);
        material.SetTexture("_LightMap", simpleMaterial.lightMap);
        material.SetVector("_LightmapScale", simpleMaterial.lightmapScale);
        material.SetVector("_RockScale", simpleMaterial.rockScale);
        material.SetVector("_RockScaleY", simpleMaterial.rockScaleY);
        simpleMaterial.material = material;

        return material;
    }

    /// <summary>
    /// Creates the GameObject under the block's buildings node at the stored world position and
    /// rotation. No scale is applied, because Initialize baked it into the mesh.
    /// </summary>
    public void LoadBuilding(TerrainBlock block)
    {
        GameObject gameObject = block.buildingsNode;
        this.gameObject = new GameObject(name);
        this.gameObject.hideFlags = HideFlags.DontSave;
        Transform transform = this.gameObject.transform;
        transform.parent = gameObject.transform;
        transform.position = this.position;
        transform.localRotation = this.rotation;
        // The parser's bones are shared by every building of this model, so each building hangs
        // a copy of the bones with no parent under its own root, and moves only those.
        if (this.parser.bones != null)
        {
            // The skinned renderer sits on a child object of the building root.
            GameObject gameObject2 = new GameObject();
            gameObject2.transform.parent = this.gameObject.transform;
            gameObject2.hideFlags = HideFlags.DontSave;
            SkinnedMeshRenderer skinnedMeshRenderer = gameObject2.AddComponent<SkinnedMeshRenderer>();
            skinnedMeshRenderer.name = name;

            for (int k = 0; k < this.parser.bones.Count; k++)
            {
                // Only root bones are instantiated. Instantiating a root copies its children, so
                // the whole hierarchy ends up under the building root.
                if (this.parser.bones[k].parent == null)
                {
                    GameObject bone = UnityEngine.Object.Instantiate(this.parser.bones[k].gameObject) as GameObject;
                    bone.name = this.parser.bones[k].name;
                    bone.transform.parent = this.gameObject.transform;
                }
            }
            // Finds each copied bone by the GetBonePath path relative to the building root,
            // keeping parser.bones order.
            Transform[] bones = new Transform[this.parser.bones.Count];
            for (int k = 0; k < bones.Length; k++)
            {
                bones[k] = transform.Find(Utils.GetBonePath(this.parser.bones[k]));
            }
            skinnedMeshRenderer.castShadows = scene.castShadows;
            skinnedMeshRenderer.receiveShadows = scene.receiveShadows;
            skinnedMeshRenderer.bones = bones;
            skinnedMeshRenderer.sharedMesh = this.mesh;
            skinnedMeshRenderer.sharedMaterials = this.materials.ToArray();
            skinnedMeshRenderer.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;
            Animation animation = this.gameObject.AddComponent<Animation>();
            for (int l = 0; l < this.parser.animClips.Count; l++)
            {
                animation.AddClip(this.parser.animClips[l].clip, this.parser.animClips[l].name);
            }
            // Every clip is added, and the first one starts playing.
            if (this.parser.animClips.Count > 0)
            {
                animation.Play(this.parser.animClips[0].name);
            }
        }
        else
        {
            MeshFilter meshFilter = this.gameObject.AddComponent<MeshFilter>();
            meshFilter.sharedMesh = this.mesh;
            meshFilter.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;
            MeshRenderer meshRenderer = this.gameObject.AddComponent<MeshRenderer>();
            meshRenderer.castShadows = scene.castShadows;
            meshRenderer.receiveShadows = scene.receiveShadows;
            meshRenderer.sharedMaterials = this.materials.ToArray();
            meshRenderer.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;
        }
    }

    /// <summary>
    /// Looks the texture up in the scene's shared textures by name, and a hit bumps its use count.
    /// A miss loads from the Android folder, then the PC folder. It caches the result with count 1
    /// even when both loads failed and the texture is null.
    /// </summary>
    private void SetMaterialTexture(SimpleMaterial simpleMaterial, Material material)
    {
        SimpleTexture simpleTexture = scene.GetShareTexture(simpleMaterial.textureName);
        Texture2D texture2D;
        if (simpleTexture != null)
        {
            texture2D = simpleTexture.texture;
            simpleTexture.useCount++;
        }
        else
        {
            texture2D = Resources.Load("Map/Textures/Android/Buildings/" + simpleMaterial.textureName) as Texture2D;
            if (texture2D == null)
            {
                texture2D = Resources.Load("Map/Textures/PC/Buildings/" + simpleMaterial.textureName) as Texture2D;
            }
            if (texture2D == null)
            {
                Debug.Log("In building " + name + ", Error in loading texture:" + simpleMaterial.textureName);
            }
            simpleTexture = new SimpleTexture();
            simpleTexture.useCount = 1;
            simpleTexture.texture = texture2D;
            scene.shareTextures[simpleMaterial.textureName] = simpleTexture;
        }
        material.SetTexture("_MainTex", texture2D);

        // On Android only, alpha-tested materials also bind a separate texture named with an
        // _alpha suffix, using the same cache and fallback.
        if (isAndroidPlatform && simpleMaterial.hasAlphaTest)
        {
            simpleTexture = scene.GetShareTexture(simpleMaterial.textureName + "_alpha");
            Texture2D texture2D2;
            if (simpleTexture != null)
            {
                texture2D2 = simpleTexture.texture;
                simpleTexture.useCount++;
            }
            else
            {
                texture2D2 = Resources.Load("Map/Textures/Android/Buildings/" + simpleMaterial.textureName + "_alpha") as Texture2D;
                if (texture2D2 == null)
                {
                    texture2D2 = Resources.Load("Map/Textures/PC/Buildings/" + simpleMaterial.textureName + "_alpha") as Texture2D;
                }
                if (texture2D2 == null)
                {
                    Debug.Log("In building " + name + ", Error in loading texture:" + simpleMaterial.textureName + "_alpha");
                }
                simpleTexture = new SimpleTexture();
                simpleTexture.useCount = 1;
                simpleTexture.texture = texture2D2;
                scene.shareTextures[simpleMaterial.textureName + "_alpha"] = simpleTexture;
            }
            material.SetTexture("_AlphaTex", texture2D2);
        }

        // The first _digits run offsets the render queue. Texture rock_3 gives 2103, or 2903 when
        // alpha-tested with alpha blending on. A failed match has an empty value and leaves the
        // queue unchanged, as do digits too long for int.
        Match match = textureNameNumRegex.Match(simpleMaterial.textureName);
        int num;
        if (match != null && match.Value.Length > 1 && int.TryParse(match.Value.Substring(1), out num))
        {
            material.renderQueue = (simpleMaterial.hasAlphaTest && Scene.useAlphaBlend ? 2900 : 2100) + num;
        }
        material.name = "Material " + material.GetInstanceID();
    }

    /// <summary>
    /// Needs LoadBuilding first. Uses the mesh bounds in the object's local space, which already
    /// include the baked scale.
    /// </summary>
    public BoxCollider CreateBoxCollider()
    {
        BoxCollider boxCollider = this.gameObject.AddComponent<BoxCollider>();
        boxCollider.size = this.mesh.bounds.size;
        boxCollider.center = this.mesh.bounds.center;
        return boxCollider;
    }

    /// <summary>
    /// Destroys only this building's mesh copy and GameObject. Materials and textures stay in the
    /// scene's shared lists.
    /// </summary>
    public void Dispose()
    {
        this.parser = null;
        UnityEngine.Object.DestroyImmediate(this.mesh, true);
        UnityEngine.Object.DestroyImmediate(this.gameObject);
    }
}
