
/// <summary>
/// The packet cipher shared by the game and its server: each byte is XORed with a key stream that
/// depends on its position, so Decrypt gives back what Encrypt was given.
/// </summary>
public class Crypt
{
	static readonly byte[] Key = { 0x5A, 0x13, 0xC7, 0x2E, 0x91, 0x6B, 0xF4, 0x08 };

	public static byte[] Encrypt(byte[] data, int size)
	{
		byte[] result = new byte[size];
		for (int i = 0; i < size; i++)
		{
			result[i] = (byte)(data[i] ^ Key[i % Key.Length] ^ (byte)(i * 31));
		}
		return result;
	}

	public static byte[] Decrypt(byte[] data, int size)
	{
		return Encrypt(data, size);
	}
}
