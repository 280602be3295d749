/*
 * Tests that a binary map resource is parsed into a Scene's terrain and walkability data. One test
 * parses the shipped file, one appends a water chunk to it, and one corrupts the id of a
 * block-list chunk. Each test parses into a fresh Scene from NewScene. Patched bytes go through
 * the base class's LoadBytes, so they reach ParseMap as a TextAsset, the same way the shipped file
 * does.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 55: the binary map format (MapBinParser) on Data/Map/Scenes/test/map_bin.bytes.
/// </summary>
public class MapBinParserTests : MapDataTest
{
    static Scene NewScene()
    {
        Scene scene = new GameObject("bin").AddComponent<Scene>();
        // With autoStart off, the Scene loads no level of its own, so everything the asserts read
        // comes from ParseMap writing into the terrain and terrainWalkable objects created here.
        scene.autoStart = false;
        scene.terrain = new Terrain(scene);
        scene.terrainWalkable = new TerrainWalkable(scene);
        return scene;
    }

    static TextAsset Map()
    {
        return Resources.Load("Map/Scenes/test/map_bin") as TextAsset;
    }

    [Fact]
    public void ParsesTheChunksIntoTheScene()
    {
        Scene scene = NewScene();
        MapBinParser.ParseMap(Map(), scene);

        Terrain terrain = scene.terrain;
        Assert.Equal(2, terrain.sectorSize);
        Assert.Equal(2.5f, terrain.vertexSpacing);
        Assert.Equal(4, scene.terrainWalkable.walkGridArraySideLen);
        Assert.Equal(new[] { "grass", "sand" }, Array.ConvertAll(terrain.terrainSurfaces, s => s.diffuseMapPath));
        Assert.Equal(0.8f, terrain.terrainLightMaps[0].scaleB);
        Assert.Equal(1f, terrain.buildingLightMaps[1].scaleU);

        Assert.Equal(2, terrain.terrainBlocks.Length);
        TerrainBlock block = terrain.terrainBlocks[0];
        Assert.Equal(new[] { 0, 1 }, block.surfaceIndents);
        Assert.Equal(0.25f, block.beastData.offsetV);
        SceneBuilding building = block.blockBuildings[0];
        Assert.Equal("box", building.name);
        Assert.Equal(new Vector3(1, 0, 2), building.position);
        Assert.Equal("crate", building.alias);
        Assert.Equal(3, building.level);
        Assert.True(building.shaky);
        Assert.Equal(0.5f, building.beastData[0].offsetV);
        Assert.Equal(2, block.blockInstances[0].instances.Length);
        Assert.Equal("grass", block.blockInstances[0].name);
        // Block 1 parses as empty, yet it keeps its slot and its id of 1 in terrainBlocks.
        Assert.True(terrain.terrainBlocks[1].IsEmpty());
        Assert.Equal(1, terrain.terrainBlocks[1].id);
    }

    [Fact]
    public void AWaterChunkGivesTheTerrainItsWaterBlocks()
    {
        // The map with a water list (0xB000) appended: one water block (0xB100) holding its type,
        // position, rotation and scale (0xB200).
        MemoryStream ms = new MemoryStream();
        BinaryWriter w = new BinaryWriter(ms);
        // The shipped bytes go first, so the new water list ends up as the last top-level chunk.
        w.Write(Map().bytes);
        // Every chunk header is a 2-byte id followed by a 4-byte size, and the size counts only
        // the bytes after that header. The list therefore holds 6 + 6 + 21 = 33 bytes: the block
        // header, the data header and 21 data bytes.
        w.Write((ushort)0xB000); w.Write(6u + 6 + 21);
        w.Write((ushort)0xB100); w.Write(6u + 21);
        w.Write((ushort)0xB200); w.Write(21u);
        // The 21 data bytes are a 1-byte type plus five 4-byte floats. The first three floats give
        // the position (0, 1, 2) checked below.
        w.Write((byte)1); w.Write(0f); w.Write(1f); w.Write(2f); w.Write(0f); w.Write(1f);
        Scene scene = NewScene();
        MapBinParser.ParseMap(LoadBytes(ms.ToArray()), scene);

        Assert.Equal(new Vector3(0, 1, 2), scene.terrain.waterBlocks[0].position);
    }

    [Fact]
    public void AnUnknownChunkInTheBlockListIsRefused()
    {
        byte[] bytes = Map().bytes;
        // Walk the top-level chunks (id, size) after the 12-byte header to the block list (0xA000)
        // and turn its first chunk, a terrain block (0xA100), into 0xA900.
        int at = 12;
        // Each step skips a 6-byte header plus the chunk's size, so a chunk whose size is 10 moves
        // at forward by 16. The loop reads the ushort in the machine's byte order.
        while (BitConverter.ToUInt16(bytes, at) != 0xA000)
            at += 6 + (int)BitConverter.ToUInt32(bytes, at + 2);
        // The block list's first child header starts at at + 6, and its little-endian id puts the
        // high byte at at + 7. Overwriting that byte turns 0xA100 into 0xA900.
        bytes[at + 7] = 0xA9;
        // ThrowsAny accepts any exception type, so only the message ties the failure to the
        // block-list parser.
        Exception e = Assert.ThrowsAny<Exception>(() => MapBinParser.ParseMap(LoadBytes(bytes), NewScene()));
        Assert.Equal("parse blocks chunk error", e.Message);
    }
}
