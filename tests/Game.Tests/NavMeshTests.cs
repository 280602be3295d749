/*
 * Parses the test scene's navmesh with NavMeshParser and checks its three vertices, the index list
 * 0, 1, 2 and its single layer entry.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Job 57: a navmesh file read by NavMeshParser.
/// </summary>
public class NavMeshTests : MapDataTest
{
    [Fact]
    public void NavMeshParserReadsVerticesIndicesAndLayers()
    {
        NavMeshParser parser = new NavMeshParser();
        parser.ParserNavMesh(Resources.Load("Map/Scenes/test/navmesh") as TextAsset);

        Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 1), new Vector3(1, 0, 0) }, parser.vertices);
        Assert.Equal(new uint[] { 0, 1, 2 }, parser.indices);
        Assert.Equal(new uint[] { 0 }, parser.layers);
    }
}
