using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 57: a navmesh file read by NavMeshParser and kept in a NavMesh4Server asset for the server.
/// </summary>
[Collection("Engine")]
public class NavMeshTests : IDisposable
{
    readonly string resourcesRoot = Engine.ResourcesRoot;

    public NavMeshTests()
    {
        Engine.Reset();
        Engine.ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Data");
    }

    public void Dispose()
    {
        Engine.Reset();
        Engine.ResourcesRoot = resourcesRoot;
    }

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
