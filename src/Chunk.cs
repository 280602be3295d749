/// <summary>
/// Header of one chunk of the binary map and KLD2 model files: a 16-bit id and the byte size of
/// the data that follows it.
/// </summary>
public struct Chunk
{
	public ushort id;
	public uint size;

	public Chunk(ushort id, uint size)
	{
		this.id = id;
		this.size = size;
	}
}
