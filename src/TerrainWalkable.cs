/*
 * Loads a scene's walkability data from two binary resources, offers debug views of it, and
 * answers height queries. The walk grid is a square byte array of side walkGridArraySideLen, which
 * must be set before Initialize, where 0 means walkable. The walk mesh is a list of triangle
 * groups, each with a bounding box. Each Toggle method creates or destroys a debug GameObject
 * under the scene: a projected colour grid, the raw walk meshes, or a terrain-following mesh built
 * from the grid. GetWalkMeshHeight casts a vertical ray at the walk-mesh triangles.
 */
using UnityEngine;
using System.Collections.Generic;

public class TerrainWalkable
{
	private Scene scene;

	// walk grid
	public int walkGridArraySideLen = 0;
	public float walkGridCornerOffset = 0.0f;
	public TextAsset walkGrid = null;
	public TextAsset walkMesh = null;
	public byte[,] walkableGrid = null;
	public WalkableMesh[] walkableMeshes = null;

	GameObject gameObjectWalkGrid = null;
	GameObject gameObjectWalkMesh = null;
	GameObject gameObjectNavMesh = null;

	public TerrainWalkable(Scene scene)
	{
		this.scene = scene;
	}

	public void Initialize()
	{
		InitializeWalkGrid();
		InitializeWalkMesh();
	}

	private void InitializeWalkGrid()
	{
		walkGrid = Resources.Load(scene.scenePath + "walkgrid") as TextAsset;
		System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(walkGrid.bytes);
		System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(memoryStream);

		// create walkableGrid
		walkableGrid = new byte[walkGridArraySideLen, walkGridArraySideLen];

		for(int i = 0; i < walkGridArraySideLen; i++)
		{
			for(int j = 0; j < walkGridArraySideLen; j++)
			{
				// Only the top bit of each byte is kept: 0x80 gives 1 (blocked) and 0x7F gives 0
				// (walkable). Storing at [j, i] makes the first index x and the second z, with the
				// file ordered z-major.
				walkableGrid[j, i] = (byte)(binaryReader.ReadByte() >> 7);
			}
		}

		binaryReader.Close();
		memoryStream.Close();

		Resources.UnloadAsset(walkGrid);
	}

	private void InitializeWalkMesh()
	{
		walkMesh = Resources.Load(scene.scenePath + "walkmesh") as TextAsset;
		System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(walkMesh.bytes);
		System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(memoryStream);

		// read all mesh groups
		binaryReader.BaseStream.Position = 0;
		// Layout: a uint group count; then, per group, a uint triangle count (times 3 gives
		// points), six floats for the min/max x, y and z bounds, and three floats per point. Every
		// float is divided by 100, so 2 triangles mean 6 points, or 18 floats.
		uint meshesNumber = binaryReader.ReadUInt32();

		walkableMeshes = new WalkableMesh[meshesNumber];
		for(int i = 0; i < meshesNumber; i++)
		{
			walkableMeshes[i] = new WalkableMesh();

			uint numPoints = binaryReader.ReadUInt32() * 3;
			walkableMeshes[i].minX = binaryReader.ReadSingle() / 100.0f;
			walkableMeshes[i].maxX = binaryReader.ReadSingle() / 100.0f;
			walkableMeshes[i].minY = binaryReader.ReadSingle() / 100.0f;
			walkableMeshes[i].maxY = binaryReader.ReadSingle() / 100.0f;
			walkableMeshes[i].minZ = binaryReader.ReadSingle() / 100.0f;
			walkableMeshes[i].maxZ = binaryReader.ReadSingle() / 100.0f;

			walkableMeshes[i].points = new Vector3[numPoints];
			for(int j = 0; j < numPoints; j++)
			{
				walkableMeshes[i].points[j] = new Vector3(binaryReader.ReadSingle() / 100.0f, binaryReader.ReadSingle() / 100.0f, binaryReader.ReadSingle() / 100.0f);
			}
		}

		binaryReader.Close();
		memoryStream.Close();

		Resources.UnloadAsset(walkMesh);
	}

	public void ToggleWalkGrid()
	{
		if(gameObjectWalkGrid == null)
		{
			gameObjectWalkGrid = new GameObject("Walk Grid");
			gameObjectWalkGrid.transform.parent = scene.gameObject.transform;
			gameObjectWalkGrid.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;

			// An orthographic projector placed 50 units up and looking straight down; its
			// half-size is half the map, so the grid covers the whole terrain.
			Projector projector = gameObjectWalkGrid.AddComponent<Projector>();
			projector.nearClipPlane = 1;
			projector.farClipPlane = 100;
			projector.orthographic = true;
			projector.orthographicSize = scene.terrain.GetMapSize() / 2.0f;
			projector.transform.position = new Vector3(0, 50, 0);
			projector.transform.rotation = Quaternion.LookRotation(new Vector3(0, -1, 0));

			Texture2D texture = new Texture2D(walkGridArraySideLen, walkGridArraySideLen, TextureFormat.ARGB32, false);

			// set pixels
			for(int i = 0; i < walkGridArraySideLen; i++)
			{
				for(int j = 0; j < walkGridArraySideLen; j++)
				{
					bool walkable = walkableGrid[j, i] == 0;
					if(walkable)
					{
						texture.SetPixel(j, i, new Color(0, 0.8f, 0, 0.1f));
					}
					else
					{
						texture.SetPixel(j, i, new Color(0.8f, 0, 0, 0.1f));
					}					
				}
			}

			// apply
			texture.filterMode = FilterMode.Point;
			texture.Apply();

			projector.material = new Material(Shader.Find("KLShader/TerrainWalkGrid"));
			projector.material.SetTexture("_ShadowTex", texture);
		}
		else
		{
			GameObject.DestroyImmediate(gameObjectWalkGrid);
		}
	}

	public void ToggleWalkMesh()
	{
		if(gameObjectWalkMesh == null)
		{
			gameObjectWalkMesh = new GameObject("Walk Meshes");
			gameObjectWalkMesh.transform.parent = scene.gameObject.transform;
			gameObjectWalkMesh.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;

			int len = walkableMeshes.Length;
			for(int i = 0; i < len; i++)
			{
				Mesh mesh = new Mesh();

				int pointsLen = walkableMeshes[i].points.Length;
				Vector3[] pointsArray = new Vector3[pointsLen];
				Vector2[] uvArray = new Vector2[pointsLen];
				int[] indicesArray = new int[pointsLen];

				for(int j = 0; j < pointsLen; j++)
				{
					pointsArray[j] = walkableMeshes[i].points[j];
					uvArray[j] = new Vector2(0, 0);
				}

				// The second and third index of each triangle are swapped, which reverses the
				// winding of the stored triangles.
				for(int j = 0; j < pointsLen / 3; j++)
				{
					indicesArray[j * 3] = j * 3;
					indicesArray[j * 3 + 1] = j * 3 + 2;
					indicesArray[j * 3 + 2] = j * 3 + 1;
				}

				mesh.vertices = pointsArray;
				mesh.triangles = indicesArray;
				mesh.uv = uvArray;

				mesh.RecalculateNormals();

				mesh.hideFlags = HideFlags.DontSave;

				GameObject go = new GameObject();
				go.name = "Walk Mesh " + i;
				go.transform.parent = gameObjectWalkMesh.transform;

				MeshFilter meshFilter = go.AddComponent<MeshFilter>();
				meshFilter.sharedMesh = mesh;
				meshFilter.hideFlags = HideFlags.DontSave;

				MeshRenderer meshRenderer = go.AddComponent<MeshRenderer>();
				meshRenderer.sharedMaterial = new Material(Shader.Find("Diffuse"));
				meshRenderer.sharedMaterial.SetColor("_Color", Color.green);
				meshRenderer.hideFlags = HideFlags.DontSave;
			}
		}
		else
		{
			GameObject.DestroyImmediate(gameObjectWalkMesh);
		}
	}

	public bool IsNavMeshCreated()
	{
		return gameObjectNavMesh != null;
	}

	public void ToggleNavMesh()
	{
		if(gameObjectNavMesh == null)
		{
			Terrain terrain = scene.terrain;
			int sectorSize = terrain.sectorSize;
			float vertexSpacing = terrain.vertexSpacing;
			float mapSideLen = sectorSize * vertexSpacing;
			float centerOffset = mapSideLen / 2;
			// World size of one grid cell: sectorSize 128 with spacing 2 gives a 256-unit map, so
			// a 512-cell grid gives 0.5.
			float unitSideLen = (sectorSize * vertexSpacing) / walkGridArraySideLen;

			// create parent node
			gameObjectNavMesh = new GameObject("Navigation Meshes");
			gameObjectNavMesh.transform.parent = scene.gameObject.transform;
			gameObjectNavMesh.hideFlags = HideFlags.DontSave;

			// create sub navigation mesh
			for(int sideIndex = 0; sideIndex < 2; sideIndex++)
			{
				for(int vertIndex = 0; vertIndex < 2; vertIndex++)
				{
					//////////////////////////////////
					// triangle mesh
					//////////////////////////////////
					Mesh mesh = new Mesh();

					int xStart = sideIndex * walkGridArraySideLen / 2;
					int zStart = vertIndex * walkGridArraySideLen / 2;

					List<Vector3> verticeList = new List<Vector3>();
					List<int> indicesList = new List<int>();
					List<Vector2> uvList = new List<Vector2>();
					List<Vector3> normsList = new List<Vector3>();

					for(int row = 0; row < walkGridArraySideLen / 2 + 1; row++)
					{
						for(int col = 0; col < walkGridArraySideLen / 2 + 1; col++)
						{
							int xpos = col + xStart;
							int zpos = row + zStart;

							float xp = xpos * unitSideLen - centerOffset;
							float zp = zpos * unitSideLen - centerOffset;
							// Heights are clamped at 0, so terrain below zero is drawn flat at 0.
							float h = Mathf.Max(0, terrain.GetFinalTerrainHeightExact(xp, zp)); 

							verticeList.Add(new Vector3(xp, h, zp));
							normsList.Add(new Vector3(0, 1, 0));
							uvList.Add(new Vector2(col / (float)walkGridArraySideLen, row / (float)walkGridArraySideLen));
						}					
					}

					for(int row = 0; row < walkGridArraySideLen / 2; row++)
					{
						for(int col = 0; col < walkGridArraySideLen / 2; col++)
						{
							int xpos = col + xStart;
							int zpos = row + zStart;

							bool walkable = walkableGrid[xpos, zpos] == 0;
							if(walkable)
							{
								// Quad corners in this quadrant's vertex rows: with N/2+1 = 5, row
								// 1 col 2 gives start 7, end 8, end1 12, start1 13, producing
								// triangles (7,12,8) and (12,13,8). Blocked cells add no
								// triangles.
								int start = row * (walkGridArraySideLen / 2 + 1) + col;
								int end = start + 1;
								int start1 = end + (walkGridArraySideLen / 2 + 1);
								int end1 = start + (walkGridArraySideLen / 2 + 1);

								indicesList.Add(start);
								indicesList.Add(end1);
								indicesList.Add(end);
								indicesList.Add(end1);
								indicesList.Add(start1);
								indicesList.Add(end);
							}
						}
					}

					mesh.vertices = verticeList.ToArray();
					mesh.triangles = indicesList.ToArray();
					mesh.normals = normsList.ToArray();
					mesh.uv = uvList.ToArray();

					GameObject gameObject = new GameObject();
					gameObject.name = "Nav Mesh(" + sideIndex + "," + vertIndex + ")";
					gameObject.transform.parent = gameObjectNavMesh.transform;
					gameObject.hideFlags = HideFlags.DontSave;

					MeshFilter meshFilter = gameObject.AddComponent<MeshFilter>();
					meshFilter.mesh = mesh;
					meshFilter.hideFlags = HideFlags.DontSave;

					MeshRenderer meshRenderer = gameObject.AddComponent<MeshRenderer>();
					meshRenderer.sharedMaterial = new Material(Shader.Find("Diffuse"));
					meshRenderer.sharedMaterial.SetColor("_Color", Color.green);
					meshRenderer.hideFlags = HideFlags.DontSave;
				}
			}
		}
		else
		{
			GameObject.DestroyImmediate(gameObjectNavMesh);
		}
	}

	/// <summary>
	/// Only groups whose x/z bounds contain the point are tested. The first triangle hit in array
	/// order decides the result, which is not necessarily the highest one. When nothing is hit,
	/// -1000 is returned.
	/// </summary>
	public float GetWalkMeshHeight(float xp, float zp)
	{
		const float HitDetectRange = 10000.0f;
		Vector3 start = new Vector3(xp, HitDetectRange, zp);
		Vector3 end = new Vector3(xp, -HitDetectRange, zp);

		for(int i = 0, max = walkableMeshes.Length; i < max; i++)
		{
			WalkableMesh walkableMesh = walkableMeshes[i];
			if(xp >= walkableMesh.minX && xp <= walkableMesh.maxX && zp >= walkableMesh.minZ && zp <= walkableMesh.maxZ)
			{
				for(int j = 0, trianglesLen = walkableMesh.points.Length / 3; j < trianglesLen; j++)
				{
					Vector3 v0 = walkableMesh.points[j * 3];
					Vector3 v1 = walkableMesh.points[j * 3 + 1];
					Vector3 v2 = walkableMesh.points[j * 3 + 2];

					Vector3 intersection;
					bool isIntersected = 
						Utils.RayTriangleIntersection(v0, v1, v2, start, end, out intersection);
					if(isIntersected)
					{
						return intersection.y;
					}
				}
			}
		}

		return -1000.0f;
	}

	/// <summary>
	/// Drops the grid and mesh arrays.
	/// </summary>
	public void Dispose()
	{
		walkableGrid = null;
		walkableMeshes = null;
	}
}
