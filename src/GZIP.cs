using System.IO;
using System.IO.Compression;

/// <summary>
/// Unpacks a gzip stream: every server reply (RpcBase) and the Constinfo bundle (StaticData).
/// </summary>
public static class GZIP
{
	public static byte[] Decode(byte[] data)
	{
		using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
		using (MemoryStream output = new MemoryStream())
		{
			zip.CopyTo(output);
			return output.ToArray();
		}
	}
}
