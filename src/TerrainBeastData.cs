/*
 * Frame buffer index plus the U and V offset and scale for one entry.
 */
using UnityEngine;

public class TerrainBeastData
{
    public int frameBufferIndex;
    public float offsetU;
    public float offsetV;
    public float scaleU;
    public float scaleV;
}
