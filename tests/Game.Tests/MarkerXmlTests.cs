/*
 * Round-trips the test scene's marker file: it parses the file, writes the parsed list as XML
 * under the test Resources root, loads that copy back through Resources and parses it again. It
 * then compares every field marker by marker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 55: MarkerXmlWriter writes what MarkerXmlParser reads.
/// </summary>
public class MarkerXmlTests : MapDataTest
{
    [Fact]
    public void WrittenMarkersReadBackTheSame()
    {
        List<MarkerData> markers;
        MarkerXmlParser.ParseData(Resources.Load("Map/Scenes/test/markers") as TextAsset, out markers);
        // The GUID suffix keeps the written file from clashing with shipped resources or other
        // runs, and Resources.Load finds it by this name without the extension.
        string name = "markers" + Guid.NewGuid().ToString("N");
        string file = Path.Combine(Engine.ResourcesRoot, name + ".xml");
        MarkerXmlWriter.WriteData(file, markers);
        List<MarkerData> back;
        try
        {
            MarkerXmlParser.ParseData(Resources.Load(name) as TextAsset, out back);
        }
        finally
        {
            // Deleting in finally removes the temporary file even when the second parse throws.
            File.Delete(file);
        }

        // The shipped file holds two markers, and the loop indexes both lists with the same i.
        Assert.Equal(2, back.Count);
        for (int i = 0; i < back.Count; i++)
        {
            Assert.Equal(markers[i].guid, back[i].guid);
            Assert.Equal(markers[i].name, back[i].name);
            Assert.Equal(markers[i].category, back[i].category);
            Assert.Equal(markers[i].type, back[i].type);
            Assert.Equal(markers[i].id, back[i].id);
            Assert.Equal(markers[i].range, back[i].range);
            Assert.Equal(markers[i].modelName, back[i].modelName);
            Assert.Equal(markers[i].offsetY, back[i].offsetY);
            Assert.Equal(markers[i].position, back[i].position);
            Assert.Equal(markers[i].rotation, back[i].rotation);
            Assert.Equal(markers[i].localScale, back[i].localScale);
        }
        // Comparing fields alone would pass if both parses left a field at its default, so these
        // fixed values pin real data.
        Assert.Equal(7, back[1].id);
        Assert.Equal((MarkerData.Category)2, back[1].category);
    }
}
