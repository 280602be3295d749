/*
 * Holds one instanced model with its mesh and single material, and turns them into a GameObject
 * under a terrain block's instances node. Initialize only writes a log message, so mesh and
 * material stay as assigned from outside. isAndroidPlatform starts true, which selects Android
 * shaders and the alpha texture in CreateMaterial. Dispose destroys the mesh, the material and the
 * GameObject.
 */
using System;
using UnityEngine;

public class SceneInstance 
{
    public string name;
    public bool shaky;
    public float shakyX, shakyY, shakyZ, shakyW;
    public InstanceBuilding[] instances;

    [HideInInspector]
    public GameObject gameObject;
    [HideInInspector]
    public Mesh mesh;
    [HideInInspector]
    public Material material;

    private Scene scene;
    private bool isAndroidPlatform = true;

    public SceneInstance(Scene scene)
    {
        this.scene = scene;
        this.gameObject = null;
        this.mesh = null;
        this.material = null;
    }

    public void Initialize(TerrainBlock block)
    {
        Debug.Log("BuildInstance 暂不支持");
    }

    /// <summary>
    /// Rock shaders are used when the mesh has vertex colors, and alpha-test shaders otherwise.
    /// </summary>
    private void CreateMaterial(SimpleMaterial simpleMaterial)
    {
        // Within alpha test, a non-empty vertex colour array picks the rock shaders. Without alpha
        // test the textures shader is used whatever the colours.
        if (simpleMaterial.hasAlphaTest)
        {
            if (this.mesh.colors.Length > 0)
            {
                if (isAndroidPlatform)
                {
                    material = new Material(Shader.Find("KLShader/InstanceRock_Android"));
                }
                else
                {
                    material = new Material(Shader.Find("KLShader/InstanceRock"));
                }
            }
            else
            {
                if (isAndroidPlatform)
                {
                    material = new Material(Shader.Find("KLShader/InstanceAlphaTest_Android"));
                }
                else
                {
                    material = new Material(Shader.Find("KLShader/InstanceAlphaTest"));
                }
            }
        }
        else
        {
            material = new Material(Shader.Find("KLShader/InstanceTextures"));
        }
        material.hideFlags = HideFlags.DontSave;

        // Loaded straight from the Android folder, with no shared cache and no PC fallback.
        Texture2D texture2D = Resources.Load("Map/Textures/Android/Buildings/" + simpleMaterial.textureName) as Texture2D;
        if (texture2D == null)
        {
            Debug.Log("In instance " + this.name + ", Error in loading texture:" + simpleMaterial.textureName);
        }
        material.SetTexture("_MainTex", texture2D);

        if (simpleMaterial.hasAlphaTest && this.isAndroidPlatform)
        {
            Texture2D texture2D2 = Resources.Load("Map/Textures/Android/Buildings/" + simpleMaterial.textureName + "_alpha") as Texture2D;
            if (texture2D2 == null)
            {
                Debug.Log("In instance " + this.name + ", Error in loading texture:" + simpleMaterial.textureName + "_alpha");
            }
            material.SetTexture("_AlphaTex", texture2D2);
        }

        if (simpleMaterial.hasAlphaTest)
        {
            material.SetFloat("_Cutoff", simpleMaterial.alphaThreshold);
        }
        // A fixed sway vector is used here, not the shakyX to shakyW fields.
        if (this.mesh.colors.Length > 0 && this.shaky)
        {
            material.SetVector("_RockScale", new Vector4(0.1f, 0.1f, 0.01f, 50.0f));
        }
    }

    /// <summary>
    /// Needs mesh and material assigned first. No position or rotation is set here.
    /// </summary>
    public void LoadInstance(TerrainBlock block)
    {
        GameObject instancesNode = block.instancesNode;
        this.gameObject = new GameObject(this.name);
        this.gameObject.transform.parent = instancesNode.transform;
        this.gameObject.hideFlags = HideFlags.DontSave;
        MeshFilter meshFilter = this.gameObject.AddComponent<MeshFilter>();
        meshFilter.sharedMesh = this.mesh;
        meshFilter.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;
        MeshRenderer meshRenderer = this.gameObject.AddComponent<MeshRenderer>();
        meshRenderer.castShadows = scene.castShadows;
        meshRenderer.receiveShadows = scene.receiveShadows;
        meshRenderer.sharedMaterial = this.material;
        meshRenderer.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;
    }

    /// <summary>
    /// Passing true lets the mesh and material be destroyed even when they are assets.
    /// </summary>
    public void Dispose()
    {
        UnityEngine.Object.DestroyImmediate(this.mesh, true);
        UnityEngine.Object.DestroyImmediate(this.material, true);
        UnityEngine.Object.DestroyImmediate(this.gameObject, true);
    }
}
