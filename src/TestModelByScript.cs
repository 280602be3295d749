/*
 * Builds a GameObject entirely in code at start, using a mesh and texture loaded from Resources
 * and a new material on the Diffuse shader. The Dispose button reverses this: it unloads the two
 * loaded assets, destroys the material and object, and clears every reference.
 */
using UnityEngine;

public class TestModelByScript : MonoBehaviour {
    private Mesh mesh;
    private Material material;
    private Shader shader;

    private GameObject gameObject;
    private Texture2D texture;

	public void Start () {
	    gameObject = new GameObject("TestModel");
        MeshFilter meshfilter = gameObject.AddComponent<MeshFilter>();
        // If Resources holds no Mesh by this name, the as cast yields null and the next line
        // throws.
        mesh = Resources.Load("sampleModel") as Mesh;
        mesh.name = "sampleModel";
        meshfilter.sharedMesh = mesh;

        shader = Shader.Find("Diffuse");
        material = new Material(shader);
        material.name = "sampleMaterial";
        texture = Resources.Load("sampleTexture") as Texture2D;
        material.mainTexture = texture;

        MeshRenderer meshRender = gameObject.AddComponent<MeshRenderer>();
        meshRender.sharedMaterial = material;
    }
	
	public void Update () {
	
	}
	
	public void OnGUI() {
	    if (GUI.Button(new Rect(10, 10, 100, 30), "Dispose")) {
	        Dispose();
	    }
	}

    private void Dispose() {
        Resources.UnloadAsset(mesh);
        Resources.UnloadAsset(texture);

        // This material was created here and not loaded, so it is destroyed rather than unloaded.
        DestroyImmediate(material);

        Destroy(gameObject.GetComponent<MeshFilter>());
        Destroy(gameObject.GetComponent<MeshRenderer>());
        DestroyImmediate(gameObject);

        mesh = null;
        texture = null;
        material = null;
        gameObject = null;
    }
}
