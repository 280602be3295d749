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

    /// <summary>
    /// A TextAsset holding these bytes, loaded through Resources like the game's own files.
    /// </summary>
    protected static TextAsset LoadBytes(byte[] bytes)
    {
        string name = "patched" + Guid.NewGuid().ToString("N");
        string file = Path.Combine(Engine.ResourcesRoot, name + ".bytes");
        File.WriteAllBytes(file, bytes);
        try { return Resources.Load(name) as TextAsset; }
        finally { File.Delete(file); }
    }
}
