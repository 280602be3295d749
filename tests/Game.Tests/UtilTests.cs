using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The lookups and the coroutine host every screen and request rests on: ObjectUtil.Find over a
/// view loaded by Resources.Load, and nested coroutines on CoroutineUtil.
/// </summary>
public class UtilTests
{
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
        Assert.NotSame(first, second);
        Assert.Null(ObjectUtil.Find<UILabel>("AccoutServer/EnterGameBtn", view.transform));
        Assert.Null(ObjectUtil.Find("LogInUI(Clone)/AccoutServer", view.transform));
        Assert.Null(ObjectUtil.Find("AccoutServer/Missing/EnterGameBtn", view.transform));
    }

    [Fact]
    public void NestedCoroutinesResumeTheirCallerAndDieWithTheHost()
    {
        List<string> steps = new List<string>();
        CoroutineUtil.Instance.StartCoroutine(Outer(steps));
        Assert.Equal(new[] { "outer", "inner" }, steps);

        Engine.Run(0.5f);
        Assert.Equal(new[] { "outer", "inner" }, steps);
        Engine.Run(1f);
        Assert.Equal(new[] { "outer", "inner", "inner done", "outer done" }, steps);

        CoroutineUtil.Instance.StartCoroutine(Outer(steps));
        Object.Destroy(CoroutineUtil.Instance.gameObject);
        Engine.Run(2f);
        Assert.Equal(6, steps.Count);
    }

    static IEnumerator Outer(List<string> steps)
    {
        steps.Add("outer");
        yield return CoroutineUtil.Instance.StartCoroutine(Inner(steps));
        steps.Add("outer done");
    }

    static IEnumerator Inner(List<string> steps)
    {
        steps.Add("inner");
        yield return new WaitForSeconds(1f);
        steps.Add("inner done");
    }
}
