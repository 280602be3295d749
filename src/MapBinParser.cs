using UnityEngine;
using System;
using System.IO;
using System.Collections;

/// <summary>
/// Binary map file parser
/// </summary>
public class MapBinParser
{
	/// <summary>
    /// Parses the map binary file content and fills the current scene data
    /// </summary>
    /// <param name='mapFile'>
    /// TextAsset containing the binary data
    /// </param>
    /// <param name='scene'>
    /// Instance of the scene to fill
    /// </param>
	public static void ParseMap(TextAsset mapFile, Scene scene)
	{
		MemoryStream ms = new MemoryStream(mapFile.bytes);
		BinaryReader br = new BinaryReader(ms);
		long length = mapFile.bytes.Length;
		
		// Skip signature
		br.BaseStream.Position = 3;
		
		// map version
		uint versionMajor = br.ReadByte();
		int versionMinor = br.ReadByte();
		
		// Skip padding
		br.BaseStream.Position += 3;
		
		long mapDataOffset = br.ReadUInt32();
		
		while( true )
		{
			Chunk chunk = ReadChunk(br);
			
			switch (chunk.id)
			{
			case Binary_Map.MC_SKY: // skybox
				ParseSkyBox(br, scene);
				break;
				
			case Binary_Map.MC_LIGHT: // light
				ParseLight(br, scene);
				break;
				
			case Binary_Map.MC_FOG: // fog
				ParseFog(br, scene);
				break;
				
			case Binary_Map.MC_BOUND: // bounds
				ParseBound(br, scene);
				break;
				
			case Binary_Map.MC_CONFIG: // scene config (block size, grid size, etc..)
				ParseConfig(br, scene);
				break;
				
			case Binary_Map.MC_GRID: // walk grid (terrain walkable)
				ParseWalkGrid(br, scene);
				break;
				
			case Binary_Map.MC_SURFACE: // terrain surface (textures)
				ParseSurfaces(br, scene);
				break;
				
        	case Binary_Map.MC_TERRAIN_LIGHTMAP: // light maps
				ParseTerrainLightMaps(br, scene);
		        break;
			
			case Binary_Map.MC_BUILDING_LIGHTMAP: // light maps
				ParseBuildingLightMaps(br, scene);
		        break;
			
			case Binary_Map.MC_TERRAIN_BLOCK: // terrain block (height map, buildings, and objects)
				ParseBlocks(br, scene, (uint)br.BaseStream.Position + chunk.size);
		        break;
				
			case Binary_Map.MC_WATER_BLOCK: // water blocks
				scene.terrain.waterBlocks = ParseWaters(br, scene, (uint)br.BaseStream.Position + chunk.size);
		        break;
			
			default:
				if( chunk.size == 0 )
				{
					break;
				}
				br.BaseStream.Position += chunk.size;
			    break;
			}
			
			long dif = length - br.BaseStream.Position;
			if(dif == 0)
			{
				break;
			}
		}
		
		return;
	}
	
	private static Chunk ReadChunk(BinaryReader br)
	{
		UInt16 id;
		UInt32 size;
		
		id = br.ReadUInt16();
		size = br.ReadUInt32();
		
		return new Chunk(id, size);
	}
	
	/// <summary>
    /// Parses the skybox chunk
    /// currently ignored
    /// </summary>
    /// <param name='br'>
    /// Binary reader instance
    /// </param>
    /// <param name='Scene'>
    /// Scene.
    /// </param>
	private static void ParseSkyBox(BinaryReader br, Scene Scene)
	{
		bool mid = br.ReadBoolean();
		int nameLength = br.ReadByte();
		string fileName = new string(br.ReadChars(nameLength));
		
#if DEBUG_MAP_PARSER
		Debug.Log("skybox name: " + fileName);
#endif
	}
	
	/// <summary>
    /// Parses the light data
    /// currently ignored
    /// </summary>
    /// <param name='br'>
    /// binary reader instance
    /// </param>
    /// <param name='Scene'>
    /// Scene.
    /// </param>
	private static void ParseLight(BinaryReader br, Scene Scene)
	{
		var dir = new Quaternion();
		dir.x = br.ReadSingle();
		dir.y = br.ReadSingle();
		dir.z = br.ReadSingle();
		dir.w = br.ReadSingle();
		float brightness = br.ReadSingle();
		float uselessValue = br.ReadSingle();
		uint color = br.ReadUInt32();
		float unkownValue = br.ReadSingle();
		uint unkownValue2 = br.ReadUInt32();

#if DEBUG_MAP_PARSER
		Debug.Log("light dir: " + dir);
		Debug.Log("light brightness: " + brightness);
		Debug.Log("light color: " + color);
#endif
	}
	
	/// <summary>
    /// Parses the map fog data
    /// </summary>
    /// <param name='br'>
    /// Binary reader instance
    /// </param>
    /// <param name='scene'>
    /// Instance of the loaded scene
    /// </param>
    private static void ParseFog(BinaryReader br, Scene scene)
	{
		uint color = br.ReadUInt32();
		
		float start = br.ReadSingle();
		float min = br.ReadSingle();
		float max = br.ReadSingle();
	}
	
	/// <summary>
    /// Parses the map boundaries
    /// </summary>
    /// <param name='br'>
    /// Binary reader instance
    /// </param>
    /// <param name='scene'>
    /// Instance of the loaded scene
    /// </param>
    private static void ParseBound(BinaryReader br, Scene scene)
	{
		float minX = br.ReadSingle();
		float minY = br.ReadSingle();
		float maxX = br.ReadSingle();
		float maxY = br.ReadSingle();
		
#if DEBUG_MAP_PARSER
		Debug.Log("terrain boundaries minX: " + minX);
		Debug.Log("terrain boundaries minY: " + minY);
		Debug.Log("terrain boundaries maxX: " + maxX);
		Debug.Log("terrain boundaries maxY: " + maxY);
#endif
	}
	
	/// <summary>
    /// Parses the map configuration chunk
    /// </summary>
    /// <param name='br'>
    /// Binary reader instance
    /// </param>
    /// <param name='scene'>
    /// Scene.
    /// </param>
	private static void ParseConfig(BinaryReader br, Scene scene)
	{
		Terrain terrain = scene.terrain;
		terrain.sectorSize = br.ReadInt32();
		terrain.blockSize = br.ReadInt32();
		terrain.vertexSpacing = br.ReadSingle();
		terrain.minElevation = br.ReadSingle();
		terrain.maxElevation = br.ReadSingle();

#if DEBUG_MAP_PARSER
		Debug.Log("sectorSize: " + terrain.sectorSize);
		Debug.Log("blockSize: " + terrain.blockSize);
		Debug.Log("vertexSpacing: " + terrain.vertexSpacing);
		Debug.Log("minElevation: " + terrain.minElevation);
		Debug.Log("maxElevation: " + terrain.maxElevation);
#endif
	}
	
	/// <summary>
    /// Parses the walking grid (terrain walkable) configuration chunk
    /// </summary>
    /// <param name='br'>
    /// Binary reader instance
    /// </param>
    /// <param name='scene'>
    /// Scene.
    /// </param>
	private static void ParseWalkGrid(BinaryReader br, Scene scene)
	{
		scene.terrainWalkable.walkGridArraySideLen = br.ReadInt32();
		scene.terrainWalkable.walkGridCornerOffset = br.ReadSingle();
		
#if DEBUG_MAP_PARSER
		Debug.Log("walkGridArraySideLen: " + scene.terrainWalkable.walkGridArraySideLen);
		Debug.Log("walkGridCornerOffset: " + scene.terrainWalkable.walkGridCornerOffset);
#endif
	}
	
	/// <summary>
    /// Parses the surfaces.
    /// </summary>
    /// <param name='br'>
    /// Binary reader instance.
    /// </param>
    /// <param name='scene'>
    /// Scene.
    /// </param>
	private static void ParseSurfaces(BinaryReader br, Scene scene)
	{
		int count = br.ReadByte();
		scene.terrain.terrainSurfaces = new TerrainSurface[count];
		for( int i = 0; i < count; ++i )
		{
			int nameLength = br.ReadByte();
			string textureName = new string(br.ReadChars(nameLength));
			
			scene.terrain.terrainSurfaces[i] = new TerrainSurface(scene);
			scene.terrain.terrainSurfaces[i].id = i;
			scene.terrain.terrainSurfaces[i].diffuseMapPath = textureName;
			scene.terrain.terrainSurfaces[i].textureTiling = br.ReadSingle();
			
#if DEBUG_MAP_PARSER
			Debug.Log("terrain surface[" + i + "] name: " + textureName);
			Debug.Log("terrain surface[" + i + "] tiling: " + scene.terrain.terrainSurfaces[i].textureTiling);
#endif
		}
	}
	
	/// <summary>
    /// Parses the terrain light map chunk
    /// </summary>
    /// <param name='br'>
    /// Binary reader instance
    /// </param>
    /// <param name='scene'>
    /// Scene.
    /// </param>
	private static void ParseTerrainLightMaps(BinaryReader br, Scene scene)
	{
		int count = br.ReadByte();
		scene.terrain.terrainLightMaps = new LightMapInfo[count];
		for( int i = 0; i < count; ++i )
		{
			scene.terrain.terrainLightMaps[i] = new LightMapInfo(scene);
			scene.terrain.terrainLightMaps[i].frameBufferIndex = i;
			scene.terrain.terrainLightMaps[i].scaleR = br.ReadSingle();
			scene.terrain.terrainLightMaps[i].scaleG = br.ReadSingle();
			scene.terrain.terrainLightMaps[i].scaleB = br.ReadSingle();
			br.ReadSingle(); // default r, ignore
			br.ReadSingle(); // default g, ignore
		}
	}
	
	/// <summary>
    /// Parses the building light map chunk
    /// </summary>
    /// <param name='br'>
    /// Binary reader instance
    /// </param>
    /// <param name='scene'>
    /// Scene.
    /// </param>
	private static void ParseBuildingLightMaps(BinaryReader br, Scene scene)
	{
		int count = br.ReadByte();
		scene.terrain.buildingLightMaps = new LightMapInfo[count];
		for( int i = 0; i < count; ++i )
		{
			scene.terrain.buildingLightMaps[i] = new LightMapInfo(scene);
			scene.terrain.buildingLightMaps[i].frameBufferIndex = i;
			scene.terrain.buildingLightMaps[i].scaleR = br.ReadSingle();
			scene.terrain.buildingLightMaps[i].scaleG = br.ReadSingle();
			scene.terrain.buildingLightMaps[i].scaleB = br.ReadSingle();
			scene.terrain.buildingLightMaps[i].scaleU = br.ReadSingle();
			scene.terrain.buildingLightMaps[i].scaleV = br.ReadSingle();
		}
	}
		
	/// <summary>
    /// Parses the terrain blocks chunk
    /// </summary>
    /// <param name='br'>
    /// Binary reader instance
    /// </param>
    /// <param name='scene'>
    /// Scene.
    /// </param>
    /// <param name='end'>
    /// End position of the block list chunk data
    /// </param>
	private static void ParseBlocks(BinaryReader br, Scene scene, uint end)
	{
		ArrayList terrainBlocks = new ArrayList();
		
		int id=0;
		while(br.BaseStream.Position < end)
		{
            Chunk chunk = ReadChunk(br);
            switch (chunk.id)
            {
                // Terrain Block Chunk ID
                case Binary_Map.MC_PRIMARY_TERRAIN_BLOCK:
                    TerrainBlock tb = ParseBlock(br, scene, (uint)br.BaseStream.Position + chunk.size);
                    tb.id = id;
                    terrainBlocks.Add(tb);
                    break;

                default:
                    Utils.Assert(false, "parse blocks chunk error");
                    break;
            }
            ++id;
		}
		scene.terrain.terrainBlocks = terrainBlocks.ToArray(typeof(TerrainBlock)) as TerrainBlock[];
	}
	
	/// <summary>
    /// Parses the terrain block object.
    /// </summary>
    /// <returns >
    /// The block.
    /// </returns>
    /// <param name='br'>
    /// Binary reader instance
    /// </param>
    /// <param name='scene'>
    /// Scene.
    /// </param>
    /// <param name='end'>
    /// End position of the chunk data
    /// </param>
	private static TerrainBlock ParseBlock(BinaryReader br, Scene scene, uint end)
	{
		TerrainBlock terrainBlock = new TerrainBlock(scene);
		
		while(br.BaseStream.Position < end)
		{
			Chunk chunk = ReadChunk(br);
			switch(chunk.id){
				case Binary_Map.MB_SURFACE_INDENT: 
					#region "Read surface indents"
					terrainBlock.surfaceIndents = ParseSurfaceIndents(br);
				break;
					#endregion
					
				case Binary_Map.MB_BEAST_DATA: 
					#region "Read surface mapping data"
					terrainBlock.beastData = ParseTerrainBeastData(br);
				break;
					#endregion
			
				case Binary_Map.MB_BUILDINGS: 
					#region "Read buildings list"
					terrainBlock.blockBuildings = ParseBuildings(br, scene, (uint)br.BaseStream.Position + chunk.size);
				break;
					#endregion
			
				case Binary_Map.MB_EFFECT: // effects
					#region "Read effects list"
					ParseEffects(br, scene, (uint)br.BaseStream.Position + chunk.size);

				break;
					#endregion
					
				case Binary_Map.MB_INSTANCE: //instance
					#region "Read instance"
					terrainBlock.blockInstances = ParseInstances(br, scene, (uint)br.BaseStream.Position + chunk.size);
				break;
					#endregion
				
				default:
				br.BaseStream.Position += chunk.size;
				break;
			}
		}
		
		return terrainBlock;
	}

    private static int[] ParseSurfaceIndents(BinaryReader br)
    {
        int indentCount = br.ReadByte();
        int[] indents = new int[indentCount];
        for (int i = 0; i < indentCount; ++i) indents[i] = br.ReadByte(); // List of surfaces indents
        return indents;
    }

    private static TerrainBeastData ParseTerrainBeastData(BinaryReader br)
    {
        TerrainBeastData tbd = new TerrainBeastData();
        tbd.frameBufferIndex = br.ReadByte();
        tbd.offsetU = br.ReadSingle();
        tbd.offsetV = br.ReadSingle();
        return tbd;
    }

    private static SceneBuilding[] ParseBuildings(BinaryReader br, Scene scene, uint end)
    {
        ArrayList buildings = new ArrayList();

        while (br.BaseStream.Position < end)
        {
            Chunk chunk = ReadChunk(br);
            switch (chunk.id)
            {
                // Buildings Chunk ID
                case Binary_Map.MB_FURNITURE:
                    SceneBuilding sb = ParseBuilding(br, scene, (uint)br.BaseStream.Position + chunk.size);
                    buildings.Add(sb);
                    break;

                default:
                    Utils.Assert(false, "parse buildings chunk error");
                    break;
            }
        }
        return buildings.ToArray(typeof(SceneBuilding)) as SceneBuilding[];
    }

	private static SceneBuilding ParseBuilding(BinaryReader br, Scene scene, uint end)
    {
        SceneBuilding building = new SceneBuilding(scene);

        while (br.BaseStream.Position < end)
        {
            Chunk chunk = ReadChunk(br);

            switch (chunk.id)
            {
                // Building Chunk ID
                case Binary_Map.MF_FURNITURE:
                    int nameLength = br.ReadByte();
                    building.name = new string(br.ReadChars(nameLength));
                    building.position = new Vector3();
                    building.position.x = br.ReadSingle() / 100f;
                    building.position.y = br.ReadSingle() / 100f;
                    building.position.z = br.ReadSingle() / 100f;
                    building.rotation = new Quaternion();
                    building.rotation.x = br.ReadSingle();
                    building.rotation.y = br.ReadSingle();
                    building.rotation.z = br.ReadSingle();
                    building.rotation.w = br.ReadSingle();
                    building.scale = br.ReadSingle();
                    break;

                case Binary_Map.MF_BEAST_DATA:
                    int beastDataCount = br.ReadByte();
                    building.beastData = new BuildingBeastData[beastDataCount];
                    for (int j = 0; j < beastDataCount; ++j)
                    {
                        building.beastData[j] = ParseBuildingBeastData(br);
                        building.beastData[j].meshID = j;
                    }
                    break;

                case Binary_Map.MF_SHAKY:
                    building.shakyX = br.ReadSingle();
                    building.shakyY = br.ReadSingle();
                    building.shakyZ = br.ReadSingle();
                    building.shakyW = br.ReadSingle();
                    building.shaky = building.shakyX != 0 || building.shakyY != 0 ||
                                     building.shakyZ != 0 || building.shakyW != 0;
                    break;

                case Binary_Map.MF_ALIAS:
                    int aliasLength = br.ReadByte();
                    building.alias = new string(br.ReadChars(aliasLength));
                    break;

                case Binary_Map.MF_LEVEL:
                    building.level = br.ReadByte();
                    break;
                default:
                    br.BaseStream.Position += chunk.size;
                    break;
            }
        }
        return building;
    }

    private static BuildingBeastData ParseBuildingBeastData(BinaryReader br)
    {
        BuildingBeastData bbd = new BuildingBeastData();
        bbd.frameBufferIndex = br.ReadByte();
        bbd.offsetU = br.ReadSingle();
        bbd.offsetV = br.ReadSingle();
        return bbd;
    }

    private static void ParseEffects(BinaryReader br, Scene scene, uint end)
    {
        while (br.BaseStream.Position < end)
        {
            Chunk chunk = ReadChunk(br);
            switch (chunk.id)
            {
                // Effect Chunk ID
                case Binary_Map.MC_EFFECT:
                    ParseEffect(br, (uint)br.BaseStream.Position + chunk.size);
                    break;

                default:
                    Utils.Assert(false, "parse effects chunk error");
                    break;
            }
        }
    }
	
	private static void ParseEffect(BinaryReader br, uint end)
	{
		while(br.BaseStream.Position < end)
		{
			Chunk chunk = ReadChunk(br);
			
			switch (chunk.id)
			{
                // Effect Chunk ID
            case Binary_Map.MF_EFFECT:
                int nameLength = br.ReadByte();
                string name = new string(br.ReadChars(nameLength));
                Vector3 position = new Vector3();
                position.x = br.ReadSingle() / 100f;
                position.y = br.ReadSingle() / 100f;
                position.z = br.ReadSingle() / 100f;
                Quaternion rotation = new Quaternion();
                rotation.x = br.ReadSingle();
                rotation.y = br.ReadSingle();
                rotation.z = br.ReadSingle();
                rotation.w = br.ReadSingle();
                float uselessBytes = br.ReadSingle();
				break;
                // Effect path Chunk ID
            case Binary_Map.MF_EFFECT_PATH:
				nameLength = br.ReadByte();
				string effectFilePath = new string(br.ReadChars(nameLength));
                break;

            default:
                br.BaseStream.Position += chunk.size;
                break;
			}
		}
	}
	
    private static SceneInstance[] ParseInstances(BinaryReader br, Scene scene, uint end)
    {
        ArrayList instances = new ArrayList();

        while (br.BaseStream.Position < end)
        {
            Chunk chunk = ReadChunk(br);
            switch (chunk.id)
            {
                // Instances Chunk ID
                case Binary_Map.MB_INSTANCE2:
                    SceneInstance si = ParseInstance(br, scene, (uint)br.BaseStream.Position + chunk.size);
                    instances.Add(si);
                    break;

                default:
                    Utils.Assert(false, "parse instances chunk error");
                    break;
            }
        }
        return instances.ToArray(typeof(SceneInstance)) as SceneInstance[];
    }

	private static SceneInstance ParseInstance(BinaryReader br, Scene scene, uint end)
	{
		SceneInstance instance = new SceneInstance(scene);
		
		while(br.BaseStream.Position < end)
		{
			Chunk chunk = ReadChunk(br);
			
			switch (chunk.id)
			{
                // Instance Chunk ID
            	case Binary_Map.MI_INSTANCE:
			        int nameLength = br.ReadByte();
			        instance.name = new string(br.ReadChars(nameLength));
                	break;
                    
				case Binary_Map.MI_INSTANCE_DATA:
			        int dataCount = br.ReadUInt16();
					instance.instances = new InstanceBuilding[dataCount];
                    for (int i = 0; i < dataCount; ++i)
                        instance.instances[i] = ParseInstanceBuilding(br);
                    break;

				case Binary_Map.MI_SHAKY:
					instance.shaky = true;
					instance.shakyX = br.ReadSingle();
					instance.shakyY = br.ReadSingle();
					instance.shakyZ = br.ReadSingle();
					instance.shakyW = br.ReadSingle();
                break;

                default:
                    br.BaseStream.Position += chunk.size;
                    break;
			}
		}
		
		return instance;
	}

    private static InstanceBuilding ParseInstanceBuilding(BinaryReader br)
    {
        InstanceBuilding instanceBuilding = new InstanceBuilding();
        instanceBuilding.position = new Vector3();
        instanceBuilding.position.x = br.ReadSingle();
        instanceBuilding.position.y = br.ReadSingle();
        instanceBuilding.position.z = br.ReadSingle();
        instanceBuilding.rotation = new Quaternion();
        instanceBuilding.rotation.x = br.ReadSingle();
        instanceBuilding.rotation.y = br.ReadSingle();
        instanceBuilding.rotation.z = br.ReadSingle();
        instanceBuilding.rotation.w = br.ReadSingle();
        instanceBuilding.scale = br.ReadSingle();
        return instanceBuilding;
    }
	
    /// <summary>
    /// Parses the water blocks.
    /// </summary>
    /// <returns>
    /// An array with the parsed water blocks.
    /// </returns>
    /// <param name='br'>
    /// Binary reader instance.
    /// </param>
    /// <param name='scene'>
    /// Scene parent.
    /// </param>
    /// <param name='end'>
    /// End position of the chunk data.
    /// </param>
    private static TerrainWaterBlock[] ParseWaters(BinaryReader br, Scene scene, uint end)
    {
        ArrayList terrainWaterBlocks = new ArrayList();

        while (br.BaseStream.Position < end)
        {
            Chunk chunk = ReadChunk(br);
            switch (chunk.id)
            {
                // Water Block Chunk ID
                case Binary_Map.MC_PRIMARY_WATER_BLOCK:
                    terrainWaterBlocks.Add(ParseWater(br, scene, (uint)br.BaseStream.Position + chunk.size));
                    break;

                default:
                    Utils.Assert(false, "parse waters chunk error");
                    break;
            }
        }
        return terrainWaterBlocks.ToArray(typeof(TerrainWaterBlock)) as TerrainWaterBlock[];
    }

    /// <summary>
    /// Parses a water block.
    /// </summary>
    /// <returns>
    /// The parsed water block.
    /// </returns>
    /// <param name='br'>
    /// Binary reader instance.
    /// </param>
    /// <param name='scene'>
    /// Scene parent.
    /// </param>
    /// <param name='end'>
    /// End position of the chunk data.
    /// </param>
    private static TerrainWaterBlock ParseWater(BinaryReader br, Scene scene, uint end)
    {
        TerrainWaterBlock terrainWaterBlock = new TerrainWaterBlock(scene);

        while (br.BaseStream.Position < end)
        {
            Chunk chunk = ReadChunk(br);
            switch (chunk.id)
            {
                case Binary_Map.MW_WATER:
                    #region "Parse water block type and position"
                    terrainWaterBlock.type = br.ReadByte(); // Type
                    terrainWaterBlock.position = new Vector3();
                    terrainWaterBlock.position.x = br.ReadSingle(); // Position X
                    terrainWaterBlock.position.y = br.ReadSingle(); // Position Y
                    terrainWaterBlock.position.z = br.ReadSingle(); // Position Z
                    terrainWaterBlock.rotation = br.ReadSingle(); // Rotation
                    terrainWaterBlock.scale = br.ReadSingle(); // Scale	
                    #endregion
                    break;

                case Binary_Map.MW_ATTRIBUTES:
                    #region "Parse water block attributes"
                    terrainWaterBlock.width = br.ReadSingle(); // Width
                    terrainWaterBlock.height = br.ReadSingle(); // Height
                    terrainWaterBlock.scaleU = br.ReadSingle(); // Scale U
                    terrainWaterBlock.scaleV = br.ReadSingle(); // Scale V
                    terrainWaterBlock.alpha = br.ReadSingle(); // Alpha
                    uint color = br.ReadUInt32(); // Color R8G8B8A8
                    bool waterDisturbance = br.ReadBoolean(); // Has a disturbance mesh
                    if (waterDisturbance)
                    {
                        float disturbanceFrequency = br.ReadSingle(); // disturbance dotted line lenght
                        float disturbanceAmplitude = br.ReadSingle(); // disturbance dotted line separation per point
                    }
                    bool reflectance = br.ReadBoolean(); // has a special reflectance value
                    if (reflectance)
                    {
                        float reflectanceValue = br.ReadSingle(); //reflectance value
                    }
                    bool refraction = br.ReadBoolean(); // Has a special refraction value
                    if (refraction)
                    {
                        float refractionValue = br.ReadSingle(); // refraction value
                        float refractionBias = br.ReadSingle(); // refraction bias
                    }
                    int materialNameLength = br.ReadByte();
                    string waterMaterial = new string(br.ReadChars(materialNameLength)); // read wave material name			    
			    
                    float rflAspect = br.ReadSingle();
                    float rflScale = br.ReadSingle();
                    float rflWave = br.ReadSingle();
                    float rflScroll = br.ReadSingle();

                    #endregion
                    break;
				case Binary_Map.MW_WAVE:
					float waveSharpness = br.ReadSingle(); // water wave sharpness 
				break;
                default:
                    br.BaseStream.Position += chunk.size;
                    break;
            }
        }

        return terrainWaterBlock;
    }

	/// <summary>
	/// Chunk identifiers of the binary map format
	/// </summary>
	private static class Binary_Map
	{
		public const int MC_SKY = 0x1000;
		public const int MC_LIGHT = 0x2000;
		public const int MC_FOG = 0x3000;
		public const int MC_BOUND = 0x4000;
		public const int MC_CONFIG = 0x5000;
		public const int MC_GRID = 0x6000;
		public const int MC_SURFACE = 0x7000;
		public const int MC_TERRAIN_LIGHTMAP = 0x8000;
		public const int MC_BUILDING_LIGHTMAP = 0x9000;
		public const int MC_TERRAIN_BLOCK = 0xA000;
		public const int MC_WATER_BLOCK = 0xB000;

		public const int MC_PRIMARY_TERRAIN_BLOCK = 0xA100;
		public const int MB_SURFACE_INDENT = 0xA200;
		public const int MB_BEAST_DATA = 0xA300;
		public const int MB_BUILDINGS = 0xA400;
		public const int MB_EFFECT = 0xA500;
		public const int MB_INSTANCE = 0xA600;

		public const int MB_FURNITURE = 0xA410;
		public const int MF_FURNITURE = 0xA411;
		public const int MF_BEAST_DATA = 0xA412;
		public const int MF_SHAKY = 0xA413;
		public const int MF_ALIAS = 0xA414;
		public const int MF_LEVEL = 0xA415;

		public const int MC_EFFECT = 0xA510;
		public const int MF_EFFECT = 0xA511;
		public const int MF_EFFECT_PATH = 0xA512;

		public const int MB_INSTANCE2 = 0xA610;
		public const int MI_INSTANCE = 0xA611;
		public const int MI_INSTANCE_DATA = 0xA612;
		public const int MI_SHAKY = 0xA613;

		public const int MC_PRIMARY_WATER_BLOCK = 0xB100;
		public const int MW_WATER = 0xB200;
		public const int MW_ATTRIBUTES = 0xB300;
		public const int MW_WAVE = 0xB400;
	}
}
