using UnityEngine;

/// <summary>
/// One walk mesh of a level: its bounds and a flat list of triangle points, three per triangle.
/// </summary>
public class WalkableMesh
{
	public float minX, maxX;
	public float minY, maxY;
	public float minZ, maxZ;
	public Vector3[] points;
}
