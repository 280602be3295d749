using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 57: a navmesh file read by NavMeshParser and kept in a NavMesh4Server asset for the server.
/// </summary>
public class NavMeshTests : MapDataTest
{
    [Fact]
    public void ParsedNavMeshFillsTheServerAsset()
    {
        NavMeshParser parser = new NavMeshParser();
        parser.ParserNavMesh(Resources.Load("Map/Scenes/test/navmesh") as TextAsset);

        NavMesh4Server asset = ScriptableObject.CreateInstance<NavMesh4Server>();
        asset.vertices = parser.vertices;
        asset.indices = Array.ConvertAll(parser.indices, i => (int)i);
        asset.layers = Array.ConvertAll(parser.layers, l => (int)l);

        Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 1), new Vector3(1, 0, 0) }, asset.vertices);
        Assert.Equal(new[] { 0, 1, 2 }, asset.indices);
        Assert.Equal(new[] { 0 }, asset.layers);
    }
}
