/*
 * Reads a map XML asset into a Scene: name and path, fog, bounds, terrain configuration, terrain
 * surfaces, terrain and building light maps, terrain blocks with their buildings, instances and
 * beast data, and water blocks. ParseMap loads the text once and runs five private steps in a
 * fixed order, each writing straight into scene or scene.terrain. Most steps take the first
 * element with a given tag name anywhere in the document, and several store children in arrays
 * indexed by an id taken from the file. Lengths and positions are divided by 100 as they are read,
 * while rotations, scales and elevations keep their written values.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Globalization;

/// <summary>
/// XML map parser
/// </summary>
public class MapXmlParser
{
    /// <summary>
    /// Parses the map xml file and fills the current scene data
    /// </summary>
    /// <param name='mapFile'>
    /// TextAsset containing the map xml data
    /// </param>
    /// <param name='scene'>
    /// Scene.
    /// </param>
	public static void ParseMap(TextAsset mapFile, Scene scene) {
        XmlDocument doc = new XmlDocument();
        // With no resolver, external DTDs or entities referenced by the XML are not fetched while
        // loading.
        doc.XmlResolver = null;
        // Malformed XML throws here, before any scene field has been written.
        doc.LoadXml(mapFile.text);
		
		// A step that throws on a missing element stops the steps after it, so the scene is left
		// partly filled.
		ParseMapConfig(doc, scene);
		ParseTerrainSurfaces(doc, scene);
		ParseLightMaps(doc, scene);
		ParseTerrainBlocks(doc, scene);
		ParseWaterBlocks(doc, scene);
		
		return;
	}

    /// <summary>
    /// Parses the map configuration.
    /// </summary>
    /// <param name='doc'>
    /// Document containing map configuration
    /// </param>
    /// <param name='scene'>
    /// Instance of the scene parent
    /// </param>
	private static void ParseMapConfig(XmlDocument doc, Scene scene)
	{
		Terrain terrain = scene.terrain;
		
		// The name is taken from the document's root element, which must carry the
		// "name" attribute.
		scene.sceneName = doc.DocumentElement.Attributes["name"].Value;
		// The path is built from the name; a name of town gives Map/Scenes/town/.
		scene.scenePath = "Map/Scenes/" + scene.sceneName + "/";
		
		// Fog Config
		// Parsed first because of the background color
		XmlNode fogNode = doc.GetElementsByTagName("fog").Item(0);
		// Fog is optional; without a fog element, sceneFog is not touched.
		if( fogNode != null )
		{
			scene.sceneFog = new SceneFog();
			scene.sceneFog.color = Utils.ParseColor3(fogNode.Attributes["color"].Value);
			// Mode and density are fixed here; only color, near and far come from the file.
			scene.sceneFog.mode = FogMode.Linear;
			scene.sceneFog.density = 0.01f;
			// Numbers in the file use a point as the decimal separator on every culture.
			scene.sceneFog.linearFogStart = float.Parse(fogNode.Attributes["near"].Value, CultureInfo.InvariantCulture);
			// Near and far are kept as written, not divided by 100 as positions are.
			scene.sceneFog.linearFogEnd = float.Parse(fogNode.Attributes["far"].Value, CultureInfo.InvariantCulture);
		}
		
		// Scene bounds
		XmlNode boundNode = doc.GetElementsByTagName("bound").Item(0);
		// The bound element is required: if it is absent, Item(0) returns null and this line
		// throws NullReferenceException, as with config, blendMask, walkableGrid and heightmap
		// below.
		terrain.minX = float.Parse(boundNode.Attributes["minX"].Value, CultureInfo.InvariantCulture);
		terrain.maxX = float.Parse(boundNode.Attributes["maxX"].Value, CultureInfo.InvariantCulture);
		terrain.minY = float.Parse(boundNode.Attributes["minY"].Value, CultureInfo.InvariantCulture);
		terrain.maxY = float.Parse(boundNode.Attributes["maxY"].Value, CultureInfo.InvariantCulture);
		
		// Terrain Configs
		XmlNode configNode = doc.GetElementsByTagName("config").Item(0);
		// Integer attributes are parsed without the invariant culture, unlike the float ones.
		terrain.sectorSize = int.Parse(configNode.Attributes["sectorSize"].Value);
		terrain.blockSize = int.Parse(configNode.Attributes["blockSize"].Value);
		// vertexSpacing is the only config value divided by 100: a written 200 becomes 2.
		terrain.vertexSpacing = float.Parse(configNode.Attributes["vertexSpacing"].Value, CultureInfo.InvariantCulture) / 100;
		// Elevations are stored unscaled.
		terrain.minElevation = float.Parse(configNode.Attributes["minElevation"].Value, CultureInfo.InvariantCulture);
		terrain.maxElevation = float.Parse(configNode.Attributes["maxElevation"].Value, CultureInfo.InvariantCulture);
		
		// Surfaces blend mask config
		XmlNode blendMaskNode = doc.GetElementsByTagName("blendMask").Item(0);
		terrain.blendMaskWidth = int.Parse(blendMaskNode.Attributes["width"].Value);
		
		// Walkable generation config
		XmlNode walkableNode = doc.GetElementsByTagName("walkableGrid").Item(0);
		// Both walk grid values are required attributes of the first walkableGrid element.
		scene.terrainWalkable.walkGridArraySideLen = int.Parse(walkableNode.Attributes["arraySideLen"].Value);
		scene.terrainWalkable.walkGridCornerOffset = float.Parse(walkableNode.Attributes["cornerOffset"].Value, CultureInfo.InvariantCulture);
		
		// HeightMap config
		XmlNode heightMapNode = doc.GetElementsByTagName("heightmap").Item(0);
		terrain.sectorSizeInVerts = int.Parse(heightMapNode.Attributes["sectorSizeInVerts"].Value);
	}
	
	/// <summary>
    /// Parses the terrain surfaces.
    /// </summary>
    /// <param name='doc'>
    /// XmlDocument containing the map information
    /// </param>
    /// <param name='scene'>
    /// Scene.
    /// </param>
	private static void ParseTerrainSurfaces(XmlDocument doc, Scene scene)
	{
		Terrain terrain = scene.terrain;
		// The surfaces element is required even when it has no children.
		XmlNode surfacesNode = doc.GetElementsByTagName("surfaces").Item(0);
		// The array gets one slot per child node, and every child must be an element with an id
		// attribute.
		int surfacesCount = surfacesNode.ChildNodes.Count;
		// With no children, terrainSurfaces is not assigned at all rather than set to an empty
		// array.
		if( surfacesCount > 0 )
		{
			terrain.terrainSurfaces = new TerrainSurface[surfacesCount];
			foreach( XmlNode node in surfacesNode.ChildNodes )
			{
				// Surfaces go into slots by id, not by document order, so ids must run from 0 to
				// count-1. Children with ids 0, 2, 1 fill all three slots; ids 0, 1, 3 throw
				// IndexOutOfRangeException; a repeated id overwrites the earlier surface and
				// leaves another slot null.
				int nodeID = int.Parse(node.Attributes["id"].Value);
				terrain.terrainSurfaces[nodeID] = new TerrainSurface(scene);
				terrain.terrainSurfaces[nodeID].id = nodeID;
				// A surface without diffuseMapPath keeps only its id; when the path is present,
				// textureTiling and distributionMaskStrength must also be present.
				if(node.Attributes["diffuseMapPath"] != null){
					terrain.terrainSurfaces[nodeID].diffuseMapPath = node.Attributes["diffuseMapPath"].Value;
					terrain.terrainSurfaces[nodeID].textureTiling = float.Parse(node.Attributes["textureTiling"].Value, CultureInfo.InvariantCulture);
					terrain.terrainSurfaces[nodeID].distributionMaskStrength = float.Parse(node.Attributes["distributionMaskStrength"].Value, CultureInfo.InvariantCulture);
				}
			}
		}
	}
	
	/// <summary>
    /// Parses the terrain and building light maps
    /// </summary>
    /// <param name='doc'>
    /// Document containing inforamtion about terrain and building light maps
    /// </param>
    /// <param name='scene'>
    /// Scene.
    /// </param>
	private static void ParseLightMaps(XmlDocument doc, Scene scene)
	{
		Terrain terrain = scene.terrain;
		
		// Terrain light maps parsing
		XmlNode terrainLightsNode = doc.GetElementsByTagName("terrainLightMaps").Item(0);
		// The terrainLightMaps element is required; with no children, terrainLightMaps is not
		// assigned.
		int terrainLightMapCount = terrainLightsNode.ChildNodes.Count;
		if( terrainLightMapCount > 0 )
		{
			terrain.terrainLightMaps = new LightMapInfo[terrainLightMapCount];
			foreach( XmlNode node in terrainLightsNode.ChildNodes )
			{
				// frameBufferIndex is both the slot and the stored value, so it must lie in 0 to
				// count-1, and each map's field always matches its position in the array.
				int frameBufferIndex = int.Parse(node.Attributes["frameBufferIndex"].Value);
				terrain.terrainLightMaps[frameBufferIndex] = new LightMapInfo(scene);
				terrain.terrainLightMaps[frameBufferIndex].frameBufferIndex = frameBufferIndex;
				terrain.terrainLightMaps[frameBufferIndex].scaleR = float.Parse(node.Attributes["scaleR"].Value, CultureInfo.InvariantCulture);
				terrain.terrainLightMaps[frameBufferIndex].scaleG = float.Parse(node.Attributes["scaleG"].Value, CultureInfo.InvariantCulture);
				// Only the three color scales are read for each map.
				terrain.terrainLightMaps[frameBufferIndex].scaleB = float.Parse(node.Attributes["scaleB"].Value, CultureInfo.InvariantCulture);
			}
		}
		
		// Building light maps parsing
		XmlNode bldgLightsNode = doc.GetElementsByTagName("buildingLightMaps").Item(0);
		// The buildingLightMaps element is required and follows the same slot and count rules as
		// terrain light maps.
		int bldgLightMapCount = bldgLightsNode.ChildNodes.Count;
		if( bldgLightMapCount > 0 )
		{
			terrain.buildingLightMaps = new LightMapInfo[bldgLightMapCount];
			foreach( XmlNode node in bldgLightsNode.ChildNodes )
			{
				int frameBufferIndex = int.Parse(node.Attributes["frameBufferIndex"].Value);
				terrain.buildingLightMaps[frameBufferIndex] = new LightMapInfo(scene);
				terrain.buildingLightMaps[frameBufferIndex].frameBufferIndex = frameBufferIndex;
				terrain.buildingLightMaps[frameBufferIndex].scaleR = float.Parse(node.Attributes["scaleR"].Value, CultureInfo.InvariantCulture);
				terrain.buildingLightMaps[frameBufferIndex].scaleG = float.Parse(node.Attributes["scaleG"].Value, CultureInfo.InvariantCulture);
				// Building maps read scaleR, scaleG and scaleB only; this parser does not set
				// scaleU or scaleV.
				terrain.buildingLightMaps[frameBufferIndex].scaleB = float.Parse(node.Attributes["scaleB"].Value, CultureInfo.InvariantCulture);
			}
		}
	}
	
    /// <summary>
    /// Parses the terrain blocks.
    /// </summary>
    /// <param name='doc'>
    /// Document containing terrain blocks info
    /// </param>
    /// <param name='scene'>
    /// Scene.
    /// </param>
	private static void ParseTerrainBlocks(XmlDocument doc, Scene scene)
	{
		Terrain terrain = scene.terrain;
		XmlNode blocks = doc.GetElementsByTagName("blocks").Item(0);
		int count = blocks.ChildNodes.Count;
		// Unlike the surface and light map arrays, the block array is always replaced, even when
		// there are no children.
		terrain.terrainBlocks = new TerrainBlock[count];
		
		foreach( XmlNode node in blocks.ChildNodes )
		{
			// Blocks are placed by id, so ids must run from 0 to count-1 with no repeats, or a
			// slot stays null or the index is out of range.
			int nodeID = int.Parse(node.Attributes["id"].Value);
			terrain.terrainBlocks[nodeID] = new TerrainBlock(scene);
			terrain.terrainBlocks[nodeID].id = nodeID;

			// Parse this terrain block
			ParseTerrainBlock(node, terrain.terrainBlocks[nodeID], scene);
		}
	}
	
	/// <summary>
    /// Parses the terrain block.
    /// </summary>
    /// <param name='node'>
    /// Node representing the current terrain block
    /// </param>
    /// <param name='terrainBlock'>
    /// Instance of the current terrain block
    /// </param>
    /// <param name='scene'>
    /// Instance of the scene parent
    /// </param>
	private static void ParseTerrainBlock(XmlNode node, TerrainBlock terrainBlock, Scene scene)
	{
		// Parse surface indents
		XmlNode indentNode = node.SelectSingleNode("surfaceIndents");
        // The surfaceIndents element and its surfaceIndent attribute are required; an empty value
        // leaves surfaceIndents unset.
        string prs = indentNode.Attributes["surfaceIndent"].Value;
        if(prs != string.Empty){
			// The value is a comma-separated list: "0,2,5" gives [0, 2, 5]. Split always returns
			// at least one entry, and a trailing comma gives an empty entry that int.Parse rejects
			// with FormatException.
			string[] indents = indentNode.Attributes["surfaceIndent"].Value.Split(new char[]{','});
			
			int indentCount = indents.Length;
			if(indentCount > 0){
				terrainBlock.surfaceIndents = new int[indentCount];
				for(int i=0; i < indentCount; ++i){
					terrainBlock.surfaceIndents[i] = int.Parse(indents[i]);
				}
			}
        }
		// Parse building
		XmlNode bldgNode = node.SelectSingleNode("buildings");
		// The buildings element is required; with no children the array stays unset and the loop
		// below never indexes it.
		int buildingsCount = bldgNode.ChildNodes.Count;
		if( buildingsCount > 0 )
			terrainBlock.blockBuildings = new SceneBuilding[buildingsCount];
		// Buildings fill slots in document order through this counter, so their string ids are not
		// used as indexes.
		int buildingCounter = 0;
		
		foreach( XmlNode bldg in bldgNode.ChildNodes )
		{
			SceneBuilding building = new SceneBuilding(scene);
			terrainBlock.blockBuildings[buildingCounter] = building;
			
			building.id = bldg.Attributes["id"].Value;
			building.name = bldg.Attributes["name"].Value;
			// The parsed position is divided by 100, so (250, 0, -100) becomes (2.5, 0, -1);
			// rotation and scale are kept as written.
			building.position = Utils.ParsePosition(bldg.Attributes["position"].Value) / 100;
			building.rotation = Utils.ParseQuaternion(bldg.Attributes["rotation"].Value);
			building.scale = float.Parse(bldg.Attributes["scale"].Value, CultureInfo.InvariantCulture);
			// The shaky attribute is required on every building; the four shaky values are read
			// only when it parses as true, with X, Y and Z divided by 100 and W kept as written.
			building.shaky = Utils.ParseBoolean(bldg.Attributes["shaky"].Value);
			if(building.shaky){
				building.shakyX = float.Parse(bldg.Attributes["shakyX"].Value, CultureInfo.InvariantCulture) / 100;
				building.shakyY = float.Parse(bldg.Attributes["shakyY"].Value, CultureInfo.InvariantCulture) / 100;
				building.shakyZ = float.Parse(bldg.Attributes["shakyZ"].Value, CultureInfo.InvariantCulture) / 100;
				building.shakyW = float.Parse(bldg.Attributes["shakyW"].Value, CultureInfo.InvariantCulture);
			}
			// Beast data parsing
			XmlNode beastDataNode = bldg.SelectSingleNode("beastData");
			// The beastData element is required; when it is empty, a warning is logged and
			// building.beastData stays unset.
			int beastDataCount = beastDataNode.ChildNodes.Count;
			if(beastDataCount==0) Debug.LogWarning("Building "+building.id+" has no beast data");
			if( beastDataCount > 0 )
				building.beastData = new BuildingBeastData[beastDataCount];
			foreach( XmlNode bData in beastDataNode.ChildNodes )
			{
				// Entries go into slots by meshID, which must run from 0 to count-1; a repeated
				// meshID overwrites the earlier entry and leaves a slot null.
				int meshID = int.Parse(bData.Attributes["meshID"].Value);
				building.beastData[meshID] = new BuildingBeastData();
				building.beastData[meshID].meshID = meshID;
				building.beastData[meshID].frameBufferIndex = int.Parse(bData.Attributes["frameBufferIndex"].Value);
				building.beastData[meshID].offsetU = float.Parse(bData.Attributes["offsetU"].Value, CultureInfo.InvariantCulture);
				building.beastData[meshID].offsetV = float.Parse(bData.Attributes["offsetV"].Value, CultureInfo.InvariantCulture);
				building.beastData[meshID].scaleU = float.Parse(bData.Attributes["scaleU"].Value, CultureInfo.InvariantCulture);
				building.beastData[meshID].scaleV = float.Parse(bData.Attributes["scaleV"].Value, CultureInfo.InvariantCulture);
			}
			++buildingCounter;
		}
		
		// Parse instances
		XmlNode instancesNode = node.SelectSingleNode("instances");
		// The instances element is required; with no children, blockInstances is not assigned.
		int instancesCount = instancesNode.ChildNodes.Count;
		if( instancesCount > 0 )
			terrainBlock.blockInstances = new SceneInstance[instancesCount];
		// The building counter is reused as the slot index for instances and restarts at 0, so
		// instances are stored in document order.
		buildingCounter = 0;
		
		foreach( XmlNode instance in instancesNode.ChildNodes )
		{
			SceneInstance sceneInstance = new SceneInstance(scene);
			terrainBlock.blockInstances[buildingCounter] = sceneInstance;
			sceneInstance.name = instance.Attributes["name"].Value;
			// Shaky values follow the building rule: read only when true, with X, Y and Z divided
			// by 100.
			sceneInstance.shaky = Utils.ParseBoolean(instance.Attributes["shaky"].Value);
			if(sceneInstance.shaky){
				sceneInstance.shakyX = float.Parse(instance.Attributes["shakyX"].Value, CultureInfo.InvariantCulture) / 100;
				sceneInstance.shakyY = float.Parse(instance.Attributes["shakyY"].Value, CultureInfo.InvariantCulture) / 100;
				sceneInstance.shakyZ = float.Parse(instance.Attributes["shakyZ"].Value, CultureInfo.InvariantCulture) / 100;
				sceneInstance.shakyW = float.Parse(instance.Attributes["shakyW"].Value, CultureInfo.InvariantCulture);
			}
			int instanceCount = instance.ChildNodes.Count;
			// Every child is one placement; the array is created even with zero children, so a
			// parsed instance never has a null instances field.
			sceneInstance.instances = new InstanceBuilding[instanceCount];
			int i = 0;
			foreach(XmlNode data in instance.ChildNodes){
				sceneInstance.instances[i] = new InstanceBuilding();
				sceneInstance.instances[i].id = data.Attributes["id"].Value;
				// Placement positions are divided by 100, while rotation and scale are kept as
				// written.
				sceneInstance.instances[i].position = Utils.ParsePosition(data.Attributes["position"].Value) / 100;
				sceneInstance.instances[i].rotation = Utils.ParseQuaternion(data.Attributes["rotation"].Value);
				sceneInstance.instances[i].scale = float.Parse(data.Attributes["scale"].Value, CultureInfo.InvariantCulture);
				++i;
			}
			++buildingCounter;
		}
		
		// Parse beast data
		XmlNode beastData = node.SelectSingleNode("terrainBlockBeastData");
		
		// Each block always gets a new TerrainBeastData. Its values are read only when
		// frameBufferIndex is present, and then all four offsets and scales must also be present.
		terrainBlock.beastData = new TerrainBeastData();
		if(beastData.Attributes["frameBufferIndex"] != null){
			terrainBlock.beastData.frameBufferIndex = int.Parse(beastData.Attributes["frameBufferIndex"].Value);
			terrainBlock.beastData.offsetU = float.Parse(beastData.Attributes["offsetU"].Value, CultureInfo.InvariantCulture);
			terrainBlock.beastData.offsetV = float.Parse(beastData.Attributes["offsetV"].Value, CultureInfo.InvariantCulture);
			terrainBlock.beastData.scaleU = float.Parse(beastData.Attributes["scaleU"].Value, CultureInfo.InvariantCulture);
			terrainBlock.beastData.scaleV = float.Parse(beastData.Attributes["scaleV"].Value, CultureInfo.InvariantCulture);
		}
	}
	
	/// <summary>
    /// Parses the water blocks.
    /// </summary>
    /// <param name='doc'>
    /// Document containing water block info
    /// </param>
    /// <param name='scene'>
    /// Instance of the scene parent
    /// </param>
	private static void ParseWaterBlocks(XmlDocument doc, Scene scene)
	{
		Terrain terrain = scene.terrain;
		// The waterBlocks element is required; with no children, terrain.waterBlocks is not
		// assigned.
		XmlNode waterBlocksNode = doc.GetElementsByTagName("waterBlocks").Item(0);
		int count = waterBlocksNode.ChildNodes.Count;
		if( count > 0 )
		{
			terrain.waterBlocks = new TerrainWaterBlock[count];
			
			// Water blocks fill slots in document order; their ids are strings kept as written.
			int counter = 0;
			foreach( XmlNode node in waterBlocksNode.ChildNodes )
			{
				terrain.waterBlocks[counter] = new TerrainWaterBlock(scene);
				terrain.waterBlocks[counter].id = node.Attributes["id"].Value;
				// Only position, width and height are divided by 100; rotation is a single float,
				// and both rotation and scale keep their written values.
				terrain.waterBlocks[counter].position = Utils.ParsePosition(node.Attributes["position"].Value) / 100;
				terrain.waterBlocks[counter].rotation = float.Parse(node.Attributes["rotation"].Value, CultureInfo.InvariantCulture);
				terrain.waterBlocks[counter].scale = float.Parse(node.Attributes["scale"].Value, CultureInfo.InvariantCulture);
				terrain.waterBlocks[counter].width = float.Parse(node.Attributes["width"].Value, CultureInfo.InvariantCulture) / 100;
				terrain.waterBlocks[counter].height = float.Parse(node.Attributes["height"].Value, CultureInfo.InvariantCulture) / 100;
				++counter;
			}
		}
	}
}
