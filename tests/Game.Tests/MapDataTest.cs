using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Base of the map, marker, model and navmesh tests: a fresh engine whose Resources are the small
/// files made for them under Data/.
/// </summary>
public abstract class MapDataTest : IDisposable
{
    readonly string resourcesRoot = Engine.ResourcesRoot;

    protected MapDataTest()
    {
        Engine.Reset();
        Engine.ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Data");
    }

    public void Dispose()
    {
        Engine.Reset();
        Engine.ResourcesRoot = resourcesRoot;
    }
}
