/*
 * Builds a GameObject at start from a mesh and material assigned in the inspector. Pressing the
 * on-screen Dispose button unloads both assets and destroys the object.
 */
using UnityEngine;

public class TestModelByAsset : MonoBehaviour {
    public Mesh mesh;
    public Material material;
    private GameObject gameObject;

	public void Start () {
	    gameObject = new GameObject("TestModel");
        MeshFilter meshfilter = gameObject.AddComponent<MeshFilter>();
        meshfilter.sharedMesh = mesh;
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
        // Mesh and material are assets shared by reference, so they are unloaded from memory
        // rather than destroyed.
        Resources.UnloadAsset(mesh);
        Resources.UnloadAsset(material);

        Destroy(gameObject.GetComponent<MeshFilter>());
        Destroy(gameObject.GetComponent<MeshRenderer>());
        // Destroy removes the two components at the end of the frame, while DestroyImmediate
        // removes the object at once.
        DestroyImmediate(gameObject);
        gameObject = null;
    }
}
