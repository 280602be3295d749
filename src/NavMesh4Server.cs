using UnityEngine;

/// <summary>
/// Serializable navmesh class - for saving navmesh
/// </summary>
public class NavMesh4Server : ScriptableObject {
	/// <summary>
	/// The vertices.
	/// </summary>
	public Vector3[] vertices;
	/// <summary>
	/// The indices.
	/// </summary>
	public int[] indices;
	/// <summary>
	/// Public, so Unity serializes it with the asset like vertices and indices.
	/// </summary>
	public int[] layers;
}
