/*
 * Builds and tears down one square block of a grid-based terrain: a height-mapped mesh, a material
 * that blends splat layers, and the buildings and instances that sit on it. Initialize must run
 * before LoadTerrainBlock. Initialize works out the block's row, column and world offset, fills
 * the shader parameter vectors and the mesh, then picks a shader from the surface count and the
 * scene options. LoadTerrainBlock then wraps the mesh and material in scene GameObjects. Blocks
 * whose surfaceIndents is null count as empty and are skipped by both. GetLightMapColorByPos
 * samples the block's lightmap at a world position, and Dispose releases everything the block
 * created.
 */
using UnityEngine;

public class TerrainBlock
{
	private Scene scene;

	/// <summary>
	/// Row-major block index: row = id / terrainCols and col = id % terrainCols, so with 8 columns
	/// id 19 is row 2, col 3.
	/// </summary>
	public int id = 0;
	[HideInInspector]
	public int[] surfaceIndents = null;
	public SceneBuilding[] blockBuildings = null;
	public SceneInstance[] blockInstances = null;
	/// <summary>
	/// Supplies frameBufferIndex, which picks the lightmap, and the UV scale and offset copied into
	/// lightmapParam. It is read unconditionally by InitializeMesh and InitializeMaterial, so a
	/// non-empty block needs it set before Initialize.
	/// </summary>
	public TerrainBeastData beastData = null;
	[HideInInspector]
	public Material material = null;
	[HideInInspector]
	public Mesh mesh = null;
	/// <summary>
	/// The block's rectangle inside the terrain-wide blend mask, inset by one mask texel on every
	/// side; it is filled in InitializeMesh.
	/// </summary>
	public Vector4 blendParam = new Vector4();
	/// <summary>
	/// The block's rectangle in whole-terrain UV space (size in x,y, origin in z,w), with rows
	/// counted from the top of V.
	/// </summary>
	public Vector4 layerParam = new Vector4();
	public Vector4 lightmapParam = new Vector4();
	/// <summary>
	/// Tiling of up to four surfaces, one per component in surfaceIndents order.
	/// </summary>
	public Vector4 layerScale = new Vector4();
	/// <summary>
	/// RGB multipliers of the block's lightmap, with w fixed at 1; GetLightMapColorByPos starts
	/// from these.
	/// </summary>
	public Vector4 lightmapScale = new Vector4();
	public Texture2D lightMap = null;
	/// <summary>
	/// row, col and the offsets are only set past the hideTerrain check in InitializeMesh, so they
	/// stay 0 when the terrain is hidden; GetLightMapPosByPos reads the offsets.
	/// </summary>
	private int row = 0;
	private int col = 0;
	private float offsetX = 0.0f;
	private float offsetZ = 0.0f;
	[HideInInspector]
	public GameObject rootNode = null;
	[HideInInspector]
	public GameObject terrainBlockNode = null;
	[HideInInspector]
	public GameObject buildingsNode = null;
	[HideInInspector]
	public GameObject instancesNode = null;

	public TerrainBlock(Scene scene)
	{
		this.scene = scene;
	}

	public bool IsEmpty()
	{
		return surfaceIndents == null;
	}

	/// <summary>
	/// Mesh setup must come before material setup, because InitializeMaterial uploads the vectors
	/// that InitializeMesh computes. Buildings and instances come last, once the block's data is
	/// complete.
	/// </summary>
	public void Initialize()
	{
		if(surfaceIndents == null)
		{
			return;
		}

		InitializeMesh();
		InitializeMaterial();

		InitializeBuildings();
		InitializeInstances();
	}

	private void InitializeMesh()
	{
		Terrain terrain = scene.terrain;

		int terrainRows = terrain.terrainRows;
		int terrainCols = terrain.terrainCols;

		// Computed before the hideTerrain return, so lightmapScale is valid even when no mesh is
		// built.
		lightmapScale = new Vector4();
		int frameBufferIndex = beastData.frameBufferIndex;
		LightMapInfo lightMapInfo = terrain.terrainLightMaps[frameBufferIndex];
		lightmapScale.x = lightMapInfo.scaleR;
		lightmapScale.y = lightMapInfo.scaleG;
		lightmapScale.z = lightMapInfo.scaleB;
		lightmapScale.w = 1.0f;


		if(scene.hideTerrain)
		{
			return;
		}

		int sectorSize = terrain.sectorSize;
		int blockSize = terrain.blockSize;
		float vertexSpacing = terrain.vertexSpacing;
		float minElevation = terrain.minElevation;
		float maxElevation = terrain.maxElevation;

		this.row = id / terrainCols;
		this.col = id % terrainCols;

		// vertex grid
		int vertexSideLen = blockSize + 1;
		// One more vertex than cells per side: blockSize 16 gives 17 x 17 = 289 vertices.
		int vertexCount = vertexSideLen * vertexSideLen;

		// scale
		float scaleComp = (maxElevation - minElevation) * vertexSpacing / 65535.0f;
		float scaleTrans = minElevation * vertexSpacing;

		// position and uv offset
		float centerOffset = (sectorSize * vertexSpacing) / 2.0f;
		float blockLen = blockSize * vertexSpacing;


		offsetX = this.col * blockLen - centerOffset;
		offsetZ = this.row * blockLen - centerOffset;

		//////////////////////////////////
		// material params
		//////////////////////////////////
		float unitU = 1.0f / terrainCols;
		float unitV = 1.0f / terrainRows;
		float unitBlendU = 1.0f / terrain.blendMaskWidth;

		// Shrinks the block's blend-mask window by one texel at each end, matching the unitBlendU
		// added to the origin in z and w below.
		float focusU = unitU - 2 * unitBlendU;
		float focusV = unitV - 2 * unitBlendU;

		blendParam = new Vector4();
		blendParam.x = focusU;
		blendParam.y = focusV;
		blendParam.z = this.col / (float)terrainCols + unitBlendU;
		// V is flipped, so row 0 takes the highest band: with 4 rows, row 0 starts at V 0.75.
		blendParam.w = (terrainRows - this.row - 1) / (float)terrainRows + unitBlendU;

		layerParam = new Vector4();
		layerParam.x = unitU;
		layerParam.y = unitV;
		layerParam.z = this.col / (float)terrainCols;
		layerParam.w = (terrainRows - this.row - 1) / (float)terrainRows;

		lightmapParam = new Vector4();
		lightmapParam.x = beastData.scaleU;
		lightmapParam.y = beastData.scaleV;
		lightmapParam.z = beastData.offsetU;
		lightmapParam.w = beastData.offsetV;

		//////////////////////////////////////////////
		// Layer scale
		layerScale = new Vector4();
		// Entries past the fourth fall to the default case and do not affect layerScale.
		for(int i = 0, max = surfaceIndents.Length; i < max; i++)
		{
			int indent = surfaceIndents[i];
			TerrainSurface surface = terrain.terrainSurfaces[indent];

			switch(i)
			{
				case 0:
					layerScale.x = surface.textureTiling;
				break;
				case 1:
					layerScale.y = surface.textureTiling;
				break;
				case 2:
					layerScale.z = surface.textureTiling;
				break;
				case 3:
					layerScale.w = surface.textureTiling;
				break;
				default:
				break;
			}
		}

		//////////////////////////////////////////////
		// give the mesh a different than default name
		mesh = new Mesh();
		mesh.name = "mesh";

		// allocate the vertex array
		Vector3[] vertices = new Vector3[vertexCount];

		// allocate the uv array
		Vector2[] uvs = terrain.sharedUVs.Clone() as Vector2[];

		//////////////////////////////
		// break shared edge
		//////////////////////////////
		int verticesIndex = 0;

		// For each of the four neighbours that has no block, this block stretches its edge outward
		// by one block length and shifts that edge's UVs by one. markDict is shared by all blocks,
		// so only the first block that finds a given missing neighbour id extends toward it.
		bool topNeedDivide = false;
		bool leftNeedDivide = false;
		bool bottomNeedDivide = false;
		bool rightNeedDivide = false;

		if(!terrain.markDict.Contains(terrain.GetBlockId(col, row - 1)) && 
			terrain.GetBlock(col, row - 1) == null)
		{
			terrain.markDict.Add(terrain.GetBlockId(col, row - 1));

			topNeedDivide = true;
		}

		if(!terrain.markDict.Contains(terrain.GetBlockId(col - 1, row)) && 
			terrain.GetBlock(col - 1, row) == null)
		{
			terrain.markDict.Add(terrain.GetBlockId(col - 1, row));

			leftNeedDivide = true;
		}

		if(!terrain.markDict.Contains(terrain.GetBlockId(col, row + 1)) && 
			terrain.GetBlock(col, row + 1) == null)
		{
			terrain.markDict.Add(terrain.GetBlockId(col, row + 1));

			bottomNeedDivide = true;
		}

		if(!terrain.markDict.Contains(terrain.GetBlockId(col + 1, row)) && 
			terrain.GetBlock(col + 1, row) == null)
		{
			terrain.markDict.Add(terrain.GetBlockId(col + 1, row));

			rightNeedDivide = true;
		}

		for(int m = 0; m < vertexSideLen; m++)
		{
			for(int n = 0; n < vertexSideLen; n++)
			{
				// Global heightmap coordinates. Neighbouring blocks read the same boundary sample:
				// col 2 at n 16 and col 3 at n 0 both use x 48 when blockSize is 16.
				int xDataPos = n + col * blockSize;
				int zDataPos = m + row * blockSize;

				//////////////////////////////////////////////
				// position
				vertices[verticesIndex].x = offsetX + n * vertexSpacing;
				vertices[verticesIndex].y = terrain.terrainHeightMapValue[xDataPos, zDataPos] * scaleComp + scaleTrans;
				vertices[verticesIndex].z = offsetZ + m * vertexSpacing;

				//////////////////////////////////////////////
				// uv
				if(topNeedDivide && m == 0)
				{
					// The top edge is the m == 0 row, at the lowest z of the block; it moves one
					// block length further toward -z.
					vertices[verticesIndex].z -= blockLen;

					uvs[verticesIndex].y++;
				}

				if(leftNeedDivide && n == 0)
				{
					vertices[verticesIndex].x -= blockLen;

					uvs[verticesIndex].x--;
				}

				if(bottomNeedDivide && m == vertexSideLen - 1)
				{
					vertices[verticesIndex].z += blockLen;

					uvs[verticesIndex].y--;
				}

				if(rightNeedDivide && n == vertexSideLen - 1)
				{
					vertices[verticesIndex].x += blockLen;

					uvs[verticesIndex].x++;
				}

				verticesIndex++;
			}
		}

		// Vertices are assigned before triangles, so the shared index list refers to an array that
		// is already the right size. Every block uses the same topology from
		// terrain.sharedIndices.
		mesh.vertices = vertices;
		mesh.uv = uvs;
		mesh.triangles = terrain.sharedIndices;

		// DontSave keeps the generated mesh out of saved scenes. Normals and bounds are
		// recalculated after the edge vertices have moved.
		mesh.hideFlags = HideFlags.DontSave;
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
	}

	private void InitializeMaterial()
	{
		if(scene.hideTerrain)
		{
			return;
		}

		Terrain terrain = scene.terrain;

		if(surfaceIndents == null)
		{
			this.material = new Material(Shader.Find("Diffuse"));
			this.material.color = Color.black;
			this.material.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;

			return;
		}

		// materials depend on surface count
		int surfacesCount = surfaceIndents.Length;
		if(scene.terrainFogTex1 != null)
		{
			this.material = new Material(Shader.Find("KLShader/TerrainTextures3_fog"));
		}

		// A reflection texture takes precedence over fog. The reflection shader samples only the
		// first surface, while the fog path uses the "_fog" variant of the per-count shaders.
		if(scene.reflectTex != null)
		{
			this.material = new Material(Shader.Find("KLShader/TerrainTexturesRefl"));

			TerrainSurface surface = scene.terrain.GetSurface(surfaceIndents[0]);
			this.material.SetTexture("_Splat0", surface.texture);
			this.material.SetTexture("_Reflection", scene.reflectTex);
			this.material.SetFloat("_ReflectPower", scene.reflectPower);
		}
		else if(scene.terrainFogTex1 != null)
		{
			CreateMaterialSurfacesCount(surfacesCount, "_fog");
			this.material.SetTexture("_Texture1", scene.terrainFogTex1);
			this.material.SetTexture("_Texture2", scene.terrainFogTex2);
			this.material.SetFloat("_Opacity", scene.terrainFogPower);
		}
		else
		{
			// no reflection terrain
			CreateMaterialSurfacesCount(surfacesCount);
		}

		// set all uniform property:
		int frameBufferIndex = beastData.frameBufferIndex;
		lightMap = terrain.terrainLightMaps[frameBufferIndex].texture;
		material.SetTexture("_LightMap", lightMap);
		material.SetVector("_LayerParam", layerParam);
		material.SetVector("_LayerScale", layerScale);
		material.SetVector("_LightmapParam", lightmapParam);
		material.SetVector("_LightmapScale", lightmapScale);

		material.renderQueue = 2200;

		// Only DontSave is applied here, so this material stays editable, unlike the NotEditable
		// black fallback above.
		material.hideFlags = HideFlags.DontSave;
	}

	// materials depend on surface count
	// build a material use surfacesCount 
	private void CreateMaterialSurfacesCount(int surfacesCount, string materialNameEnd = "")
	{
		Terrain terrain = scene.terrain;

		if(surfacesCount == 1)
		{
			this.material = new Material(Shader.Find("KLShader/TerrainTextures1" + materialNameEnd));

			TerrainSurface surface = scene.terrain.GetSurface(surfaceIndents[0]);
			this.material.SetTexture("_Splat0", surface.texture);
		}
		else if(surfacesCount == 2)
		{
			this.material = new Material(Shader.Find("KLShader/TerrainTextures2" + materialNameEnd));

			TerrainSurface surface = scene.terrain.GetSurface(surfaceIndents[0]);
			this.material.SetTexture("_Splat0", surface.texture);

			surface = scene.terrain.GetSurface(surfaceIndents[1]);
			this.material.SetTexture("_Splat1", surface.texture);

			// other
			this.material.SetTexture("_Blend", terrain.blendMaskTexture);
			this.material.SetVector("_BlendParam", blendParam);
		}
		else if(surfacesCount == 3)
		{
			this.material = new Material(Shader.Find("KLShader/TerrainTextures3" + materialNameEnd));

			TerrainSurface surface = scene.terrain.GetSurface(surfaceIndents[0]);
			this.material.SetTexture("_Splat0", surface.texture);

			surface = scene.terrain.GetSurface(surfaceIndents[1]);
			this.material.SetTexture("_Splat1", surface.texture);

			surface = scene.terrain.GetSurface(surfaceIndents[2]);
			this.material.SetTexture("_Splat2", surface.texture);

			// other
			this.material.SetTexture("_Blend", terrain.blendMaskTexture);
			this.material.SetVector("_BlendParam", blendParam);
		}
		else if(surfacesCount == 4)
		{
			this.material = new Material(Shader.Find("KLShader/TerrainTextures4" + materialNameEnd));

			TerrainSurface surface = scene.terrain.GetSurface(surfaceIndents[0]);
			this.material.SetTexture("_Splat0", surface.texture);

			surface = scene.terrain.GetSurface(surfaceIndents[1]);
			this.material.SetTexture("_Splat1", surface.texture);

			surface = scene.terrain.GetSurface(surfaceIndents[2]);
			this.material.SetTexture("_Splat2", surface.texture);

			surface = scene.terrain.GetSurface(surfaceIndents[3]);
			this.material.SetTexture("_Splat3", surface.texture);

			// other
			this.material.SetTexture("_Blend", terrain.blendMaskTexture);
			this.material.SetVector("_BlendParam", blendParam);
		}
	}

	/// <summary>
	/// Each building receives this block, which has already been initialized.
	/// </summary>
	private void InitializeBuildings()
	{
		if(blockBuildings == null)
		{
			return;
		}

		for(int i = 0; i < blockBuildings.Length; i++)
		{
			blockBuildings[i].Initialize(this);
		}
	}

	private void InitializeInstances()
	{
		if(blockInstances == null)
		{
			return;
		}

		for(int i = 0; i < blockInstances.Length; i++)
		{
			blockInstances[i].Initialize(this);
		}
	}

	/// <summary>
	/// Assumes Initialize has already built mesh and material. Every created node is marked
	/// DontSave and hangs under rootNode, which in turn sits under the scene object.
	/// </summary>
	public void LoadTerrainBlock()
	{
		// skip empty blocks
		if(surfaceIndents == null)
		{
			return;
		}

		rootNode = new GameObject();
		int col = scene.terrain.GetColFromBlockId(id);
		int row = scene.terrain.GetRowFromBlockId(id);
		rootNode.name = "Terrain Block " + id + "(" + col + "," + row + ")";
		rootNode.transform.parent = scene.gameObject.transform;
		rootNode.hideFlags = HideFlags.DontSave;

		///////////////////////////////////////
		// Terrain information
		///////////////////////////////////////
		if(!scene.hideTerrain)
		{
			// create parent node
			terrainBlockNode = new GameObject("TerrainBlockNode");
			terrainBlockNode.transform.parent = rootNode.transform;
			terrainBlockNode.hideFlags = HideFlags.DontSave;
			terrainBlockNode.name = "Terrain(" + col + "," + row + ")";

			MeshFilter meshFilter = terrainBlockNode.AddComponent<MeshFilter>();
			meshFilter.sharedMesh = mesh;
			meshFilter.hideFlags = HideFlags.DontSave;

			// add mesh collider to node
			if(!Application.isPlaying)
			{
				MeshCollider meshCollider = terrainBlockNode.AddComponent<MeshCollider>();
				meshCollider.hideFlags = HideFlags.DontSave;
			}

			// add mesh renderer to node
			MeshRenderer meshRenderer = terrainBlockNode.AddComponent<MeshRenderer>();

			meshRenderer.castShadows = scene.castShadows;
			meshRenderer.receiveShadows = scene.receiveShadows;
			meshRenderer.material = material;
			meshRenderer.hideFlags = HideFlags.DontSave;
		}


		///////////////////////////////////////
		// add buildings
		///////////////////////////////////////
		if(blockBuildings != null)
		{
			// The parent node is created before the loop, so it already exists when each
			// LoadBuilding receives this block.
			buildingsNode = new GameObject("BuildingsNode");
			buildingsNode.transform.parent = rootNode.transform;

			buildingsNode.hideFlags = HideFlags.DontSave;

			for(int i = 0; i < blockBuildings.Length; i++)
			{
				blockBuildings[i].LoadBuilding(this);
			}
		}

		///////////////////////////////////////
		// add instances
		///////////////////////////////////////
		if(blockInstances != null)
		{
			instancesNode = new GameObject("InstancesNode");
			instancesNode.transform.parent = rootNode.transform;
			instancesNode.hideFlags = HideFlags.DontSave;

			for(int i = 0; i < blockInstances.Length; i++)
			{
				blockInstances[i].LoadInstance(this);
			}
		}
	}

	/// <summary>
	/// Converts a world position to block-local UV in 0..1 (V flipped), then applies the lightmap
	/// scale and offset and flips V back. With blockLen 16, offsetX -16 and pos.x -8, local u is
	/// 0.5; scaleU 0.25 and offsetU 0.5 then give 0.625.
	/// </summary>
	public Vector2 GetLightMapPosByPos(Vector3 pos)
	{
		Terrain terrain = scene.terrain;
		float blockLen = terrain.vertexSpacing * terrain.blockSize;

		Vector2 oldLightUV = new Vector2((pos.x - offsetX) / blockLen, 1.0f - (pos.z - offsetZ) / blockLen);
		return new Vector2(oldLightUV.x * lightmapParam.x + lightmapParam.z, 1.0f - (oldLightUV.y * lightmapParam.y + lightmapParam.w));
	}

	/// <summary>
	/// Starts from lightmapScale. The lightmap is sampled bilinearly only when emptyColor is false
	/// and the texture is RGB24, RGBA32 or ARGB32. With useHeroDark, the sampled colour is
	/// brightened by 1.5 and bypasses Terrain.NormalColor; every other path goes through
	/// NormalColor.
	/// </summary>
	public Color GetLightMapColorByPos(Vector3 pos, bool emptyColor = false)
	{
		Vector3 color = new Vector3(lightmapScale.x, lightmapScale.y, lightmapScale.z);

		if(!emptyColor && lightMap != null)
		{
			if(lightMap.format == TextureFormat.RGB24 || lightMap.format == TextureFormat.RGBA32 || lightMap.format == TextureFormat.ARGB32)
			{
				Vector2 lightUV = GetLightMapPosByPos(pos);

				Color col = lightMap.GetPixelBilinear(lightUV.x, lightUV.y);
				color.x *= col.r;
				color.y *= col.g;
				color.z *= col.b;

				if(scene.useHeroDark)
				{
					return new Color(color.x * 1.5f, color.y * 1.5f, color.z * 1.5f, 1.0f);
				}
				else
				{
					return Terrain.NormalColor(color);
				}
			}
			else
			{
				return Terrain.NormalColor(color);
			}
		}
		else
		{
			return Terrain.NormalColor(color);
		}
	}

	public bool IsBlockLoaded()
	{
		return rootNode != null;
	}

	/// <summary>
	/// Mesh and material are destroyed with asset destruction allowed. Children are disposed before
	/// the nodes, and rootNode is destroyed last. The child arrays are nulled so a second Dispose
	/// does not dispose them again.
	/// </summary>
	public void Dispose()
	{
		if(mesh != null)
		{
			GameObject.DestroyImmediate(mesh, true);
		}

		if(material != null)
		{
			GameObject.DestroyImmediate(material, true);
		}

		if(blockBuildings != null)
		{
			for(int i = 0; i < blockBuildings.Length; i++)
			{
				blockBuildings[i].Dispose();
			}
		}

		if(blockInstances != null)
		{
			for(int i = 0; i < blockInstances.Length; i++)
			{
				blockInstances[i].Dispose();
			}
		}

		if(terrainBlockNode != null)
		{
			GameObject.DestroyImmediate(terrainBlockNode);
		}

		if(buildingsNode != null)
		{
			GameObject.DestroyImmediate(buildingsNode);
		}

		if(instancesNode != null)
		{
			GameObject.DestroyImmediate(instancesNode);
		}

		if(rootNode != null)
		{
			GameObject.DestroyImmediate(rootNode);
		}

		blockBuildings = null;
		blockInstances = null;
	}
}
