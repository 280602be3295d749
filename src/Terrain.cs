/*
 * Builds a square terrain sector from a 16-bit heightmap resource, manages its grid of blocks,
 * water blocks, surfaces and light maps, and answers height, block and color queries at world
 * positions. The sector is centred on the origin, with sectorSize vertex spacings per side, and is
 * split into blockSize-sized blocks. Initialize must run first, after the size and elevation
 * fields are set: it derives the grid counts, the index and UV arrays that blocks share, and the
 * height array that the height queries read. LoadAllTerrainBlocks or the per-block loaders then
 * build the blocks, and Dispose releases blocks, water, light maps, surfaces and the loaded
 * assets.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class Terrain
{
    public Terrain(Scene scene)
    {
        this.scene = scene;
    }
    Scene scene;

    public float minX, maxX, minY, maxY;
    public int maxCol;
    public int minCol;
    public int maxRow;
    public int minRow;

    public int sectorSize;
    public int blockSize;
    public float vertexSpacing;
    public float minElevation;
    public float maxElevation;
    public int blendMaskWidth;
    public Texture2D blendMaskTexture;

    /// <summary>
    /// Grid counts come from integer division, so a sectorSize that is not a multiple of blockSize
    /// drops the remainder. The heightmap asset must exist and hold at least (sectorSize + 1)
    /// squared 16-bit values.
    /// </summary>
    public void Initialize()
    {
        terrainCols = sectorSize / blockSize;
        terrainRows = sectorSize / blockSize;
        terrainTiles = terrainCols * terrainRows;
        markDict.Clear();

        // Vertices form a row-major (blockSize + 1) square grid, and each cell gives two
        // triangles: (i1, i2, i1+1) and (i1+1, i2, i2+1). With blockSize 2, tmn is 3, and cell
        // (0,0) gives 0,3,1 and 1,3,4.
        sharedIndices = new int[blockSize * blockSize * 6];
        int tmn = blockSize + 1;
        int si = 0;
        for (int i = 0; i < blockSize; i++)
        {
            for (int j = 0; j < blockSize; j++)
            {
                int i1 = tmn * i + j;
                int i2 = i1 + tmn;
                sharedIndices[si] = i1;
                sharedIndices[si + 1] = i2;
                sharedIndices[si + 2] = i1 + 1;
                sharedIndices[si + 3] = i1 + 1;
                sharedIndices[si + 4] = i2;
                sharedIndices[si + 5] = i2 + 1;
                si += 6;
            }
        }

        int tm2 = tmn * tmn;
        sharedUVs = new Vector2[tm2];
        si = 0;
        for (int i = 0; i < tmn; i++)
        {
            for (int j = 0; j < tmn; j++)
            {
                // u runs 0 to 1 across a row, while v starts at 1 on the first row and falls to 0
                // on the last.
                sharedUVs[si].x = (float)j / (float)blockSize;
                sharedUVs[si].y = 1.0f - ((float)i / (float)blockSize);
                si++;
            }
        }

        if (!scene.hideTerrain)
        {
            blendMaskTexture = Resources.Load(scene.scenePath + "blendmask") as Texture2D;
        }
        terrainHeightMap = Resources.Load(scene.scenePath + "heightmap") as TextAsset;

        // init terraintexture
        float wsl = 0;
        // The water depth texture is made only when water blocks exist and the water prefab's
        // material takes a height map. Its reference level is the y position of the first water
        // block.
        if (scene.waterPrefab != null && waterBlocks != null)
        {
            MeshRenderer mrPrefab = scene.waterPrefab.GetComponent<MeshRenderer>();
            if (mrPrefab != null && mrPrefab.sharedMaterial.HasProperty("_HeightMapTex"))
            {
                terrainTexture = new Texture2D(sectorSize + 1, sectorSize + 1, TextureFormat.Alpha8, false);
                terrainTexture.wrapMode = TextureWrapMode.Clamp;
                terrainTexture.anisoLevel = 0;
                wsl = waterBlocks[0].position.y;
            }
        }

        // init terrainHeightMap
        float tscale = (maxElevation - minElevation) * vertexSpacing / 65535f;
        float toffs = minElevation * vertexSpacing;
        var heightMapStream = new MemoryStream(terrainHeightMap.bytes);
        var br = new BinaryReader(heightMapStream);
        // Indexed [x, z]. The file stores x fastest within each z row, and BinaryReader reads each
        // value little-endian.
        terrainHeightMapValue = new ushort[sectorSize + 1, sectorSize + 1];
        for (int i = 0; i < sectorSize + 1; i++)
        {
            for (int j = 0; j < sectorSize + 1; j++)
            {
                // both lo & hi byte are stored
                terrainHeightMapValue[j, i] = br.ReadUInt16();
                // The texture is sectorSize wide, so the extra last row and column go only into
                // the height array.
                if (i < sectorSize && j < sectorSize)
                {
                    byte lo = (byte)(terrainHeightMapValue[j, i] & 0xFF);
                    byte hi = (byte)(terrainHeightMapValue[j, i] >> 8);
                    float val = terrainHeightMapValue[j, i] * tscale + toffs;
                    if (terrainTexture != null)
                        terrainTexture.SetPixel(j, i, new Color(0, 0, 0, -(val - wsl - 0.25f)));
                }
            }
        }
        if (terrainTexture != null)
        {
            // Uploads the SetPixel writes to the GPU; without this call they stay on the CPU copy.
            terrainTexture.Apply();
        }
        br.Close();
        heightMapStream.Close();

        if (!scene.hideTerrain)
        {
            if (terrainSurfaces != null)
            {
                for (int i = 0; i < terrainSurfaces.Length; i++)
                {
                    terrainSurfaces[i].Initialize();
                }
            }

            for (int i = 0; i < terrainLightMaps.Length; i++)
            {
                var lm = terrainLightMaps[i];
                lm.Initialize("terrain");
            }
        }

        if (waterBlocks != null)
        {
            for (int i = 0; i < waterBlocks.Length; i++)
            {
                waterBlocks[i].Initialize();
            }
        }

        for (int i = 0; i < buildingLightMaps.Length; i++)
        {
            var lm = buildingLightMaps[i];
            lm.Initialize("building");

        }
    }

    /// <summary>
    /// Derived in Initialize; zero until it runs.
    /// </summary>
    public int terrainTiles;
    public int terrainCols;
    public int terrainRows;

    public TerrainSurface[] terrainSurfaces;
    public TerrainBlock[] terrainBlocks;
    public TerrainWaterBlock[] waterBlocks;
    public GameObject waterBlocksNode;

    public int GetColFromBlockId(int blockId)
    {
        if (blockId >= terrainTiles)
        {
            Debug.LogWarning("Block id exceeded.");
            return 0;
        }
        // Grid is square after Initialize, so dividing by the row count gives the same result as
        // by the column count.
        return blockId % terrainRows;
    }

    public int GetRowFromBlockId(int blockId)
    {
        if (blockId >= terrainTiles)
        {
            Debug.LogWarning("Block id exceeded.");
            return 0;
        }
        return blockId / terrainRows;
    }

    /// <summary>
    /// Row-major: with 8 columns, col 3 and row 2 give id 19.
    /// </summary>
    public int GetBlockId(int col, int row)
    {
        return col + row * terrainCols;
    }

    /// <summary>
    /// Returns null for an id outside the array, a missing entry, or a block that reports itself
    /// empty.
    /// </summary>
    public TerrainBlock GetBlock(int col, int row)
    {
        int blockId = GetBlockId(col, row);
        if (blockId < 0 || blockId >= terrainBlocks.Length)
        {
            return null;
        }
        if (terrainBlocks[blockId] == null)
        {
            return null;
        }
        if (terrainBlocks[blockId].IsEmpty())
        {
            return null;
        }
        return terrainBlocks[blockId];
    }

    /// <summary>
    /// Bounds cover only blocks with surface indent data. If no block has any, the max fields stay
    /// at int.MinValue and the min fields at int.MaxValue.
    /// </summary>
    public void LoadAllTerrainBlocks()
    {
        if (terrainBlocks == null) return;
        maxCol = int.MinValue;
        minCol = int.MaxValue;
        maxRow = int.MinValue;
        minRow = int.MaxValue;
        for (int i = 0; i < terrainTiles; i++)
        {
            if (terrainBlocks[i].surfaceIndents != null)
            {
                int col = GetColFromBlockId(terrainBlocks[i].id);
                int row = GetRowFromBlockId(terrainBlocks[i].id);
                maxCol = Mathf.Max(maxCol, col);
                minCol = Mathf.Min(minCol, col);
                maxRow = Mathf.Max(maxRow, row);
                minRow = Mathf.Min(minRow, row);
            }
        }

        // Every block is initialized in one pass before the next pass loads any of them.
        for (int i = 0; i < terrainTiles; i++)
        {
            terrainBlocks[i].Initialize();
        }

        for (int i = 0; i < terrainTiles; i++)
        {
            terrainBlocks[i].LoadTerrainBlock();
        }

        if (waterBlocks != null)
        {
            waterBlocksNode = new GameObject("WaterBlocksNode");
            waterBlocksNode.transform.parent = scene.gameObject.transform;
            // Keeps the generated water node out of saved scenes and stops it being edited in the
            // inspector.
            waterBlocksNode.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;
            for (int i = 0; i < waterBlocks.Length; i++)
            {
                waterBlocks[i].LoadWaterBlock();
            }
        }
    }

    /// <summary>
    /// Loads the 3x3 neighbourhood centred on the block, skipping blocks already loaded.
    /// </summary>
    public void LoadTerrainBlocks9(int blockId)
    {
        int col = GetColFromBlockId(blockId);
        int row = GetRowFromBlockId(blockId);
        for (int i = col - 1; i <= col + 1; i++)
        {
            for (int j = row - 1; j <= row + 1; j++)
            {
                int bId = GetBlockId(i, j);
                if (!terrainBlocks[bId].IsBlockLoaded())
                {
                    terrainBlocks[bId].Initialize();
                    terrainBlocks[bId].LoadTerrainBlock();
                }
            }
        }
    }

    public void LoadTerrainBlocks9(int col, int row)
    {
        for (int i = col - 1; i <= col + 1; i++)
        {
            for (int j = row - 1; j <= row + 1; j++)
            {
                int bId = GetBlockId(i, j);
                if (!terrainBlocks[bId].IsBlockLoaded())
                {
                    terrainBlocks[bId].Initialize();
                    terrainBlocks[bId].LoadTerrainBlock();
                }
            }
        }
    }

    public void LoadTerrainBlock(int blockId)
    {
        if (!terrainBlocks[blockId].IsBlockLoaded())
        {
            terrainBlocks[blockId].Initialize();
            terrainBlocks[blockId].LoadTerrainBlock();
        }
    }

    public void LoadTerrainBlock(int col, int row)
    {
        LoadTerrainBlock(GetBlockId(col, row));
    }

    public TerrainSurface GetSurface(int index)
    {
        return terrainSurfaces[index];
    }

    public float GetMapSize()
    {
        // World width of the grid: 8 columns of 32 vertices at spacing 2 give 512.
        return terrainCols * blockSize * vertexSpacing;
    }

    // hi precision, lower speed
    public float GetFinalTerrainHeightExact(float xp, float zp)
    {
        float h1 = GetTerrainHeightExact(xp, zp);
        float h2 = scene.terrainWalkable.GetWalkMeshHeight(xp, zp);
        float h3 = scene.terrain.GetMeshHeight(xp, zp);
        return Mathf.Max(Mathf.Max(h1, h2), h3);
    }

    // low precision, faster
    public float GetTerrainHeight(float xp, float zp)
    {
        float tscale = (maxElevation - minElevation) * vertexSpacing / 65535f;
        float toffs = minElevation * vertexSpacing;
        float hw = sectorSize * vertexSpacing / 2f;

        if (xp >= -hw && xp < hw && zp >= -hw && zp < hw)
        {
            xp += hw;
            zp += hw;
            int col = Mathf.FloorToInt(xp / vertexSpacing);
            int row = Mathf.FloorToInt(zp / vertexSpacing);
            // Bilinear blend of the four surrounding samples. With spacing 2 and a shifted x of 3,
            // col is 1 and lx is 0.5. col + 1 stays in range because the array has sectorSize + 1
            // entries per side.
            float h1 = terrainHeightMapValue[col, row] * tscale + toffs;
            float h2 = terrainHeightMapValue[col + 1, row] * tscale + toffs;
            float h3 = terrainHeightMapValue[col, row + 1] * tscale + toffs;
            float h4 = terrainHeightMapValue[col + 1, row + 1] * tscale + toffs;
            float lx = (xp % vertexSpacing) / vertexSpacing;
            float lz = (zp % vertexSpacing) / vertexSpacing;
            return (h1 * (1 - lx) + h2 * lx) * (1 - lz) + (h3 * (1 - lx) + h4 * lx) * lz;
        }
        return -10000;
    }

    // low precision, faster
    public float GetTerrainHeightExact(float xp, float zp)
    {
        float tscale = (maxElevation - minElevation) * vertexSpacing / 65535f;
        float toffs = minElevation * vertexSpacing;
        float hw = sectorSize * vertexSpacing / 2f;

        if (xp >= -hw && xp < hw && zp >= -hw && zp < hw)
        {
            xp += hw;
            zp += hw;
            int col = (int)(Mathf.Floor(xp / vertexSpacing));
            int row = (int)(Mathf.Floor(zp / vertexSpacing));
            float h1 = terrainHeightMapValue[col, row] * tscale + toffs;
            return h1;
        }
        return -10000;
    }

    // hi-precision, lower speed
    public float GetMeshHeight(float xp, float zp)
    {
        // The ray runs from y 1000 down to y 0, so surfaces outside that band are missed and -1000
        // is returned.
        Vector3 startRay = new Vector3(xp, 1000, zp);
        Vector3 direction = new Vector3(0, -1, 0);
        float maxDist = 1000;
        RaycastHit rhit;
        if (Physics.Raycast(startRay, direction, out rhit, maxDist)) return rhit.point.y;
        else return -1000;
    }

    /// <summary>
    /// Tests block colliders in array order and reports the first hit, which need not be the hit
    /// nearest the ray origin. hitPoint is left unchanged on a miss.
    /// </summary>
    public bool HitTest(Ray ray, ref Vector3 hitPoint)
    {
        for (int i = 0; i < terrainBlocks.Length; i++)
        {
            Collider col = (terrainBlocks[i].terrainBlockNode != null) ?
                terrainBlocks[i].terrainBlockNode.GetComponent<Collider>() : null;
            RaycastHit hit;
            if (col != null && terrainBlocks[i].terrainBlockNode.GetComponent<Collider>().Raycast(ray, out hit, float.MaxValue))
            {
                hitPoint = hit.point;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// With blockSize 32 and spacing 2, blocks are 64 units wide, so x = -hw + 70 falls in column
    /// 1. Positions outside the grid give null.
    /// </summary>
    public TerrainBlock GetBlockByPos(Vector3 pos)
    {
        float hw = sectorSize * vertexSpacing / 2f;
        float blkSize = blockSize * vertexSpacing;
        int col = Mathf.FloorToInt((pos.x + hw) / blkSize);
        int row = Mathf.FloorToInt((pos.z + hw) / blkSize);
        if (col < 0 || col >= terrainCols || row < 0 || row >= terrainRows) return null;
        return terrainBlocks[GetBlockId(col, row)];
    }

    public Color GetLightMapColorByPos(Vector3 pos, bool emptyColor = false)
    {
        // White is the neutral result when scene colors are off or the position lies outside the
        // grid.
        if (!scene.useSceneColor) return Color.white;
        TerrainBlock block = GetBlockByPos(pos);
        if (block == null) return Color.white;
        return block.GetLightMapColorByPos(pos, emptyColor);
    }

    /// <summary>
    /// Divides each component by the mean, so the three average to 1: (1, 2, 3) gives (0.5, 1,
    /// 1.5). A zero sum gives non-finite components.
    /// </summary>
    public static Color NormalColor(Vector3 v)
    {
        float s = (v.x + v.y + v.z) / 3;
        return new Color(v.x / s, v.y / s, v.z / s, 1);
    }

    public void ShowBlockGrid()
    {
        float blkSize = blockSize * vertexSpacing;
        float hw = sectorSize * vertexSpacing / 2f;
        for (int i = 0; i < terrainRows + 1; i++)
        {
            // Lines are drawn at y 0 and last 60 seconds, with depth testing off so that they show
            // through geometry.
            Debug.DrawLine(
                new Vector3(-hw, 0, i * blkSize - hw),
                new Vector3(hw, 0, i * blkSize - hw),
                Color.green, 60, false);
        }
        for (int i = 0; i < terrainCols + 1; i++)
        {
            Debug.DrawLine(
                new Vector3(i * blkSize - hw, 0, -hw),
                new Vector3(i * blkSize - hw, 0, hw),
                Color.green, 60, false);
        }
    }

    public void Dispose()
    {
        if (terrainBlocks != null)
        {
            for (int i = 0; i < terrainBlocks.Length; i++)
            {
                terrainBlocks[i].Dispose();
            }
        }

        if (waterBlocks != null)
        {
            for (int i = 0; i < waterBlocks.Length; i++)
            {
                waterBlocks[i].Dispose();
            }
        }

        if (waterBlocksNode)
        {
            // DestroyImmediate is used so that the node is also removed in the editor, where
            // deferred Destroy does not run.
            Object.DestroyImmediate(waterBlocksNode);
        }

        if (blendMaskTexture) Resources.UnloadAsset(blendMaskTexture);
        if (terrainHeightMap) Resources.UnloadAsset(terrainHeightMap);
        if (terrainLightMaps != null)
            for (int i = 0; i < terrainLightMaps.Length; i++)
                terrainLightMaps[i].Dispose();

        if (buildingLightMaps != null)
            for (int i = 0; i < buildingLightMaps.Length; i++)
                buildingLightMaps[i].Dispose();

        if (terrainSurfaces != null)
        {
            for (int i = 0; i < terrainSurfaces.Length; i++)
            {
                terrainSurfaces[i].Dispose();
            }
        }

        if (terrainTexture)
        {
            // The second argument allows the texture to be destroyed even if it counts as an
            // asset.
            Object.DestroyImmediate(terrainTexture, true);
        }

        // Runs last, after every reference above has been released, so that the unloaded assets
        // can be freed.
        Resources.UnloadUnusedAssets();
    }

    public int sectorSizeInVerts;
    public Texture2D terrainTexture;
    public TextAsset terrainHeightMap;
    /// <summary>
    /// Raw 16-bit samples, indexed [x, z]; convert them with the same scale and offset as the
    /// height queries.
    /// </summary>
    public ushort[,] terrainHeightMapValue;
    public LightMapInfo[] terrainLightMaps;
    public LightMapInfo[] buildingLightMaps;

    [HideInInspector]
    public int[] sharedIndices;
    [HideInInspector]
    public Vector2[] sharedUVs;

    /// <summary>
    /// Cleared in each Initialize call.
    /// </summary>
    public List<int> markDict = new List<int>();
}
