/// <summary>
/// Chunk ids of a KLD2 model file. MESH holds the sub-chunks MESH_PROPERTIES to MESH_SKIN of one
/// submesh; the others sit at the top level.
/// </summary>
public enum ChunkIDKLD2
{
	MESH,
	BOUNDS,
	BONES,
	BONE_TAGS,
	ANIMATIONS,
	MESH_PROPERTIES,
	MESH_INDICES,
	MESH_POSITIONS,
	MESH_UVS,
	MESH_UV2S,
	MESH_COLORS,
	MESH_NORMALS,
	MESH_SKIN,
}
