using UnityEngine;

/// <summary>
/// One rectangle of water: a flat width x height quad centred on position, drawn with the scene's
/// waterPrefab. Without a waterPrefab the level has no water and nothing is built.
/// </summary>
public class TerrainWaterBlock
{
	private Scene scene;

	public string id;
	public int type;
	public Vector3 position;
	public float rotation;
	public float scale;
	public float width;
	public float height;
	public float scaleU;
	public float scaleV;
	public float alpha;

	[HideInInspector]
	public Mesh mesh;
	[HideInInspector]
	public GameObject gameObject;

	public TerrainWaterBlock(Scene scene)
	{
		this.scene = scene;
	}

	/// <summary>
	/// Builds the quad mesh. Must run before LoadWaterBlock.
	/// </summary>
	public void Initialize()
	{
		if (scene.waterPrefab == null)
		{
			return;
		}
		float hw = width / 2;
		float hh = height / 2;
		mesh = new Mesh();
		mesh.name = "water " + id;
		mesh.vertices = new Vector3[] { new Vector3(-hw, 0, -hh), new Vector3(-hw, 0, hh), new Vector3(hw, 0, hh), new Vector3(hw, 0, -hh) };
		mesh.uv = new Vector2[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0) };
		mesh.triangles = new int[] { 0, 1, 2, 0, 2, 3 };
		mesh.hideFlags = HideFlags.DontSave;
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
	}

	/// <summary>
	/// Places a copy of the waterPrefab with the quad under the terrain's water node. Its material
	/// gets the terrain's depth texture when the terrain built one.
	/// </summary>
	public void LoadWaterBlock()
	{
		if (mesh == null)
		{
			return;
		}
		gameObject = Object.Instantiate(scene.waterPrefab) as GameObject;
		gameObject.name = "Water " + id;
		gameObject.hideFlags = HideFlags.DontSave;
		gameObject.transform.parent = scene.terrain.waterBlocksNode.transform;
		gameObject.transform.position = position;
		gameObject.transform.localScale = Vector3.one * scale;

		MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();
		if (meshFilter == null)
		{
			meshFilter = gameObject.AddComponent<MeshFilter>();
		}
		meshFilter.sharedMesh = mesh;

		MeshRenderer meshRenderer = gameObject.GetComponent<MeshRenderer>();
		if (meshRenderer != null && scene.terrain.terrainTexture != null)
		{
			meshRenderer.material.SetTexture("_HeightMapTex", scene.terrain.terrainTexture);
		}
	}

	public void Dispose()
	{
		if (mesh != null)
		{
			Object.DestroyImmediate(mesh, true);
		}
		if (gameObject != null)
		{
			Object.DestroyImmediate(gameObject);
		}
	}
}
