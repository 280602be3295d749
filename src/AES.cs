using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts the request body (RpcBase): the UTF-8 query string, AES-128 in CBC mode with PKCS7
/// padding. The game server decrypts with the same Key and IV.
/// </summary>
public static class AES
{
	public static readonly byte[] Key = Encoding.ASCII.GetBytes("kR7#tQ2m!Lw9zP4x");
	public static readonly byte[] IV = Encoding.ASCII.GetBytes("b3N8qW1e6Yc5Ju0d");

	public static byte[] Encrypt(string text)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = Key;
			return aes.EncryptCbc(Encoding.UTF8.GetBytes(text), IV, PaddingMode.PKCS7);
		}
	}
}
