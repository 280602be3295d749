/*
 * Tab render that keeps the base initialization and ignores data changes.
 */
using UnityEngine;

public class BossAwardTabRender : TabRender
{
    protected override void Initialite()
    {
        base.Initialite();
    }
    protected override void OnDataChange(object data)
    {

    }
}
