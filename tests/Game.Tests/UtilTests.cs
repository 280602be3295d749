/*
 * Checks ObjectUtil.Find on a loaded login view, where paths start below the given root and a
 * result must match both the path and the requested component type.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The lookups every screen rests on: ObjectUtil.Find over a view loaded by Resources.Load.
/// </summary>
public class UtilTests
{
    /// <summary>
    /// Resets the engine for each test.
    /// </summary>
    public UtilTests()
    {
        Engine.Reset();
    }

    [Fact]
    public void FindWalksTheViewByPathBelowTheRoot()
    {
        GameObject view = Object.Instantiate(Resources.Load("Prefabs/Gui/LogInUI")) as GameObject;

        UIZoomButton first = ObjectUtil.Find<UIZoomButton>("AccoutServer/EnterGameBtn", view.transform);
        UIZoomButton second = ObjectUtil.Find<UIZoomButton>("ChangeServer/EnterGameBtn", view.transform);
        Assert.NotNull(first);
        Assert.NotNull(second);
        // The two buttons share a name and are told apart by their parent path.
        Assert.NotSame(first, second);
        // A path that exists still returns null when it lacks the requested component.
        Assert.Null(ObjectUtil.Find<UILabel>("AccoutServer/EnterGameBtn", view.transform));
        // The root's own name is not part of the path.
        Assert.Null(ObjectUtil.Find("LogInUI(Clone)/AccoutServer", view.transform));
        Assert.Null(ObjectUtil.Find("AccoutServer/Missing/EnterGameBtn", view.transform));
    }
}
