/*
 * Loads a whole level through an autoStart Scene whose GameObject carries the test level's folder
 * name. One frame is enough to build it. The test then checks the built hierarchy, skinned rigs,
 * water and effects nodes, markers, fog, camera clip plane and heights, and finally that Dispose
 * tears the level down.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 55: a level loads from its config, map, markers and effects files (tests/Game.Tests/Data/Map).
/// </summary>
public class SceneLoadTests : MapDataTest
{
    [Fact]
    public void AutoStartSceneLoadsTheLevel()
    {
        new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
        Scene scene = new GameObject("test").AddComponent<Scene>();
        // A single frame runs the autoStart load, since the scene reports IsInited straight after.
        Engine.Frame();

        Assert.True(scene.IsInited());
        Assert.Same(scene, Camera.main.GetComponent<SceneCamera>().scene);
        Assert.Equal(4, scene.terrain.terrainBlocks.Length);
        Transform root = scene.transform;
        Assert.NotNull(root.Find("Terrain Block 0(0,0)/Terrain(0,0)").GetComponent<MeshRenderer>());
        // Block 1 gets no node of its own, even though terrainBlocks lists four blocks.
        Assert.Null(root.Find("Terrain Block 1(1,0)"));
        Transform box = root.Find("Terrain Block 0(0,0)/BuildingsNode/box");
        Assert.Equal(new Vector3(1, 0, 2), box.position);
        // The box mesh's bounds measure 4 along each axis.
        Assert.Equal(new Vector3(4, 4, 4), box.GetComponent<MeshFilter>().sharedMesh.bounds.size);
        Assert.NotNull(root.Find("Terrain Block 0(0,0)/BuildingsNode/tangguo_qiao1/tangguo_qiao1Collide").GetComponent<BoxCollider>());
        // Two buildings of one skinned model each move bones of their own.
        SceneBuilding[] rigs = scene.terrain.terrainBlocks[0].blockBuildings.Where(b => b.name == "rig").ToArray();
        Assert.Equal(2, rigs.Length);
        foreach (SceneBuilding rig in rigs)
        {
            Transform[] bones = rig.gameObject.GetComponentInChildren<SkinnedMeshRenderer>().bones;
            // Each rig's first bone hangs from that rig's own transform, and its second bone hangs
            // from the first, so the two copies of one model never share bones.
            Assert.Same(rig.gameObject.transform, bones[0].parent);
            Assert.Same(bones[0], bones[1].parent);
        }
        Assert.Equal(new Vector3(0, 1, 0), root.Find("WaterBlocksNode/Water w1").position);
        Assert.Equal(new Vector3(2, 2, 2), root.Find("EffectsNode/fire").localScale);

        Assert.Equal(new[] { "spawn", "boss" }, scene.markers.Select(m => m.name));
        // A negative range is kept as parsed.
        Assert.Equal(-1.5f, scene.markers[0].range);
        Assert.Equal(new Vector3(-1, 0, -2), scene.markers[1].position);

        Assert.True(RenderSettings.fog);
        Assert.Equal(30f, Camera.main.farClipPlane);
        // Terrain height and walk-mesh height come from separate data: 10 and 1 at the same point.
        Assert.Equal(10f, scene.terrain.GetTerrainHeight(0, 0));
        Assert.Equal(1f, scene.terrainWalkable.GetWalkMeshHeight(0, 0));
        Assert.Equal(1, scene.terrainWalkable.walkableGrid[2, 0]);

        // Dispose removes the block and effect nodes, but the Scene's own root stays.
        scene.Dispose();
        Assert.False(scene.IsInited());
        Assert.Null(root.Find("Terrain Block 0(0,0)"));
        Assert.Null(root.Find("EffectsNode/fire"));
    }
}
