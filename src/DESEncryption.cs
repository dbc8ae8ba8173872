/*
 * Encrypts a string with DES under a key derived from a password, and decrypts it back, joining
 * the random IV and the ciphertext into one Base64 string. Encrypt makes an IV and uses it as the
 * PBKDF2 salt to get an 8-byte key. It writes the IV raw, then the encrypted UTF-8 bytes.
 * TryDecrypt reads the first 8 bytes back as the IV and salt, derives the same key and decrypts
 * the rest.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public class DESEncryption : IEncryption
{
    /// <summary>
    /// Encrypt and TryDecrypt must use the same count, or TryDecrypt derives a different key.
    /// </summary>
    private const Int32 Iterations = 1000;

    public string Encrypt(string plainText, string password)
    {
        if (plainText == null) throw new ArgumentNullException("plainText");
        if (string.IsNullOrEmpty(password)) throw new ArgumentNullException("password");

        using (DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider())
        {
            // Generate IV
            desProvider.GenerateIV();
            Rfc2898DeriveBytes keyDerivationFunction = null;
            try
            {
                keyDerivationFunction = new Rfc2898DeriveBytes(password, desProvider.IV, Iterations);
                // DES takes an 8-byte key.
                var key = keyDerivationFunction.GetBytes(8);
                using (MemoryStream stream = new MemoryStream())
                {

                    using (CryptoStream encryptStream = new CryptoStream(stream, desProvider.CreateEncryptor(key, desProvider.IV), CryptoStreamMode.Write))
                    {
                        // The IV goes to the underlying stream, not through the encryptor, so it
                        // stays in the clear ahead of the cipher bytes, where TryDecrypt looks for
                        // it.
                        stream.Write(desProvider.IV, 0, desProvider.IV.Length);
                        Byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                        encryptStream.Write(plainBytes, 0, plainBytes.Length);
                        // Pads and writes the last block before ToArray runs; without this call
                        // the final block would be missing from the output.
                        encryptStream.FlushFinalBlock();
                        return Convert.ToBase64String(stream.ToArray());
                    }
                }
            }
            finally
            {
                if (keyDerivationFunction != null) keyDerivationFunction.Dispose();
            }


        }
    }

    public bool TryDecrypt(string cipherText, string password, out string plainText)
    {
        if (string.IsNullOrEmpty(cipherText) || string.IsNullOrEmpty(password))
        {
            plainText = string.Empty;
            return false;
        }
            
        try
        {
            Byte[] totalStreamBytes = Convert.FromBase64String(cipherText);
            using (var totalStream = new MemoryStream(totalStreamBytes))
            {
                using DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider();

                byte[] iv = new byte[8];
                // Takes the 8-byte IV prefix, leaving the stream at the start of the ciphertext.
                totalStream.Read(iv, 0, iv.Length);
                Rfc2898DeriveBytes keyDerivationFunction = null;
                try
                {
                    keyDerivationFunction = new Rfc2898DeriveBytes(password, iv, Iterations);
                    var key = keyDerivationFunction.GetBytes(8);
                    using (CryptoStream inputStream = new CryptoStream(totalStream, desProvider.CreateDecryptor(key, iv), CryptoStreamMode.Read))
                    {

                        using (StreamReader sourceReader = new StreamReader(inputStream))
                        {
                            plainText = sourceReader.ReadToEnd();
                            return true;
                        }
                    }
                }
                finally
                {
                    if (keyDerivationFunction != null) keyDerivationFunction.Dispose();
                }
            }

        }
        catch(Exception e)
        {
            // Malformed Base64 and decryption errors end up here.
            Console.WriteLine(e);
            plainText = string.Empty;
            return false;
        }
    }
}
