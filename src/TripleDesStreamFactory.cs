/*
 * Wraps streams in Triple DES encryption or decryption, deriving the 24-byte key and 8-byte IV
 * from a System.Random seeded with the caller's integer, so equal seeds give equal key material.
 * Both directions share one provider instance, which GetAlgorithm also returns.
 */
using UnityEngine;
using System.IO;
using System.Security.Cryptography;

public class TripleDesStreamFactory : FileOperations.ICryptoProvider
{
	private TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();

	private bool TryGetKey(out byte[] key, out byte[] iv, int seed)
	{
		System.Random random = new System.Random(seed);
		key = new byte[24];
		iv = new byte[8];
		// Key bytes are drawn before IV bytes; changing this order changes both values for a given
		// seed.
		for (int i = 0; i < key.Length; i++)
		{
			// The upper bound of Next is exclusive, so each value is 0 to 255 and fits a byte.
			key[i] = (byte)random.Next(0, 256);
		}
		for (int j = 0; j < iv.Length; j++)
		{
			iv[j] = (byte)random.Next(0, 256);
		}
		return true;
	}

	public CryptoStream CreateEncryptStream(Stream stream, int seed)
	{
		byte[] key;
		byte[] iv;
		if (!TryGetKey(out key, out iv, seed))
		{
			Debug.LogError((object)"Get Key Failed");
		}
		CryptoStream result = default(CryptoStream);
		// In Write mode, plaintext written to the result is encrypted into the given stream.
		result = new CryptoStream(stream, tripleDes.CreateEncryptor(key, iv), CryptoStreamMode.Write);
		return result;
	}

	public CryptoStream CreateDecryptStream(Stream stream, int seed)
	{
		byte[] key;
		byte[] iv;
		if (!TryGetKey(out key, out iv, seed))
		{
			Debug.LogError((object)"Get Key Failed");
		}
		CryptoStream result = default(CryptoStream);
		// In Read mode, ciphertext read from the given stream comes out decrypted.
		result = new CryptoStream(stream, tripleDes.CreateDecryptor(key, iv), CryptoStreamMode.Read);
		return result;
	}

	public TripleDesStreamFactory()
	{
	}

	public SymmetricAlgorithm GetAlgorithm()
	{
		return tripleDes;
	}
}
