/*
 * Checks the two model test components: one builds a mesh and material from Resources, and the
 * other shows the mesh and material assigned to it, both under an object named TestModel that the
 * Dispose GUI button removes.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Job 58: the model test scenes build their test object and dispose it with their Dispose button.
/// </summary>
[Collection("Engine")]
public class TestModelTests
{
    /// <summary>
    /// Each test starts from a reset engine, and the Engine collection keeps these tests from
    /// running alongside other engine tests.
    /// </summary>
    public TestModelTests()
    {
        Engine.Reset();
    }

    [Fact]
    public void ByScriptBuildsTheModelFromResourcesAndDisposesIt()
    {
        new GameObject("scene").AddComponent<TestModelByScript>();
        // One frame lets the component build the model.
        Engine.Frame();

        GameObject model = GameObject.Find("TestModel");
        Assert.NotNull(model);
        Assert.Equal("sampleModel", model.GetComponent<MeshFilter>().sharedMesh.name);
        Assert.NotNull(model.GetComponent<MeshRenderer>().sharedMaterial.mainTexture);

        Engine.PressGUIButton("Dispose");
        Engine.Frame();
        Assert.Null(GameObject.Find("TestModel"));
    }

    [Fact]
    public void ByAssetShowsItsAssignedAssetsAndDisposesThem()
    {
        GameObject scene = new GameObject("scene");
        // The object stays inactive until the assets are assigned, so the component runs only once
        // its mesh and material are set.
        scene.SetActive(false);
        TestModelByAsset test = scene.AddComponent<TestModelByAsset>();
        test.mesh = new Mesh();
        test.material = new Material(Shader.Find("Diffuse"));
        scene.SetActive(true);
        Engine.Frame();

        GameObject model = GameObject.Find("TestModel");
        // The model uses the assigned assets themselves, not copies.
        Assert.Same(test.mesh, model.GetComponent<MeshFilter>().sharedMesh);
        Assert.Same(test.material, model.GetComponent<MeshRenderer>().sharedMaterial);

        Engine.PressGUIButton("Dispose");
        Engine.Frame();
        Assert.Null(GameObject.Find("TestModel"));
    }
}
