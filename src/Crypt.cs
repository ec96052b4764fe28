using UnityEngine;

using System.IO;
using System.Security.Cryptography;

/// <summary>
/// Every method uses the same static key and IV, so data from basicEncrypt can be read back only
/// through these methods.
/// </summary>
public static class Crypt
{
	// Placeholder: 32-byte key
	static byte[] key = new byte[32];
	// Placeholder: 16-byte IV
	static byte[] iv = new byte[16];
	
	public static byte[] basicEncrypt(this byte[] input)
	{
		// Create an RijndaelManaged object with the specified key and IV.
		using (RijndaelManaged rijAlg = new RijndaelManaged ()) {
			rijAlg.Key = key;
			rijAlg.IV = iv;
			ICryptoTransform encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);
			using (MemoryStream msEncrypt = new MemoryStream())
			{
				using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
				{
					csEncrypt.Write(input, 0, input.Length);
					csEncrypt.Flush();
					// Closing writes the final padded block into msEncrypt. ToArray before the
					// close would return truncated ciphertext.
					csEncrypt.Close();
					
					return msEncrypt.ToArray();
				}
			}
		}
	}
	
	public static byte[] basicDecrypt(this byte[] input)
	{
		// Create a RijndaelManaged object with the specified key and IV.
		using (RijndaelManaged rijAlg = new RijndaelManaged()) {
			rijAlg.Key = key;
			rijAlg.IV = iv;
			// Create a decrytor to perform the stream transform.
			var decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);
			// Create the streams used for decryption.
			using (MemoryStream msDecrypt = new MemoryStream(input))
			{
				using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
				{
					// Reads 2048-byte chunks until Read returns 0, so the output length need not
					// be known in advance.
					byte[] buffer = new byte[2048];
					MemoryStream outputStream = new MemoryStream();
					// Read the decrypted bytes from the decrypting stream
					while(true)
					{
						var bytes = csDecrypt.Read(buffer, 0, buffer.Length);
						if(bytes == 0) { break; }
						
						outputStream.Write(buffer, 0, bytes);
					}
					
					return outputStream.ToArray();
				}
			}
		}
	}
	
	/// <summary>
	/// Decrypts the rest of the stream from its current position. Disposing the CryptoStream also
	/// closes the stream passed in.
	/// </summary>
	public static byte[] decryptToEnd(this Stream msDecrypt)
	{
		// Create a RijndaelManaged object with the specified key and IV.
		using (RijndaelManaged rijAlg = new RijndaelManaged()) {
			rijAlg.Key = key;
			rijAlg.IV = iv;
			// Create a decrytor to perform the stream transform.
			var decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);
			// Create the streams used for decryption.
			using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
			{
				byte[] buffer = new byte[2048];
				MemoryStream outputStream = new MemoryStream();
				// Read the decrypted bytes from the decrypting stream
				while(true)
				{
					var bytes = csDecrypt.Read(buffer, 0, buffer.Length);
					if(bytes == 0) { break; }
					
					outputStream.Write(buffer, 0, bytes);
				}
				
				return outputStream.ToArray();
			}
		}
	}
	
	/// <summary>
	/// The caller owns the returned stream and must dispose it. Disposing it closes the stream
	/// passed in.
	/// </summary>
	public static CryptoStream toDecryptionStream(this Stream msDecrypt)
	{
		// Create a RijndaelManaged object with the specified key and IV.
		using (RijndaelManaged rijAlg = new RijndaelManaged()) {
			rijAlg.Key = key;
			rijAlg.IV = iv;
			// Create a decrytor to perform the stream transform.
			var decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);
			// Create the streams used for decryption.
			CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);
			
			return csDecrypt;
		}
	}
}
