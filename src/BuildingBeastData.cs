/// <summary>
/// Lightmap placement of one mesh of a building: which building lightmap it uses and the UV
/// scale and offset into it. Plain data holder; fields are zero until assigned.
/// </summary>
public class BuildingBeastData
{
	public int meshID;
	public int frameBufferIndex;
	public float offsetU;
	public float offsetV;
	public float scaleU;
	public float scaleV;
}
