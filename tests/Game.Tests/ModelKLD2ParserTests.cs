/*
 * Parses the rig model from the test Resources with ModelKLD2Parser and checks its mesh, material,
 * two-bone hierarchy and looping animation. It then corrupts single header bytes, loads each
 * patched copy through LoadBytes, and checks that the parser refuses it with a matching message.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 56: KLD2 model files (Data/Map/Models), and the header rules: version 2, uncompressed, size.
/// </summary>
public class ModelKLD2ParserTests : MapDataTest
{
    static TextAsset Rig()
    {
        return Resources.Load("Map/Models/rig") as TextAsset;
    }

    [Fact]
    public void ParsesMeshBonesAndAnimation()
    {
        ModelKLD2Parser parser = new ModelKLD2Parser();
        parser.ParseMeshAndMaterials(Rig());

        Mesh mesh = parser.mesh;
        Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0) }, mesh.vertices);
        Assert.Equal(new[] { 0, 1, 2 }, mesh.triangles);
        Assert.Equal(new Vector2(0, 0), mesh.uv[1]);
        // Two colours for three vertices: the third is padded with white.
        Assert.Equal(new Color(1, 1, 1, 1), mesh.colors[2]);
        // The vertices span (0,0,0) to (1,1,0), so the bounds centre is their midpoint,
        // (0.5,0.5,0).
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), mesh.bounds.center);
        Assert.Equal(0.5f, mesh.boneWeights[2].weight1);
        Assert.Equal(1, mesh.boneWeights[1].boneIndex0);

        Assert.Equal("skin", parser.materials[0].textureName);
        Assert.True(parser.materials[0].hasAlphaTest);
        Assert.Equal(new[] { "root", "arm" }, parser.bones.ConvertAll(b => b.name));
        // Assert.Same requires the child's parent to be the very bone object in the list, not an
        // equal copy.
        Assert.Same(parser.bones[0], parser.bones[1].parent);
        Assert.Equal(new Vector3(0, 1, 0), parser.bones[1].localPosition);
        AnimClipData anim = parser.animClips[0];
        Assert.Equal("idle", anim.name);
        Assert.True(anim.looping);
        Assert.Equal(30, anim.frameRate);
        Assert.Equal(WrapMode.Loop, anim.clip.wrapMode);
    }

    /// <summary>
    /// Setting byte 8 to 0 changes the stored data size, so it no longer matches the data that
    /// follows.
    /// </summary>
    [Theory]
    [InlineData(3, 3, "KLD version not match")]
    [InlineData(4, 1, "KLD compressed type not supported for now.")]
    [InlineData(8, 0, "KLD format incorrect.")]
    public void RefusesAWrongHeader(int offset, int value, string message)
    {
        // Each case alters only one byte and leaves the rest of the file valid, so the refusal
        // comes from that byte alone.
        byte[] bytes = Rig().bytes;
        // Byte 3 is the version, byte 4 the compression type, bytes 8-11 the data size.
        bytes[offset] = (byte)value;
        // ThrowsAny accepts any exception type, so only the message tells the three header checks
        // apart.
        Exception e = Assert.ThrowsAny<Exception>(() => new ModelKLD2Parser().ParseMeshAndMaterials(LoadBytes(bytes)));
        Assert.Equal(message, e.Message);
    }
}
