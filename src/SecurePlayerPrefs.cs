using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// PlayerPrefs with password encryption. Can be used for scores, settings, virtual currency and save data 
/// </summary>
public static class SecurePlayerPrefs
{
    /// <summary>
    /// Setting encrypted value of string type
    /// </summary>
    public static void SetString(string key, string value, string password)
    {
        DESEncryption desEncryption = new DESEncryption();
        // Entries are stored under the MD5 hex of the key name. Every reader must hash the same
        // way to find them.
        var hashedKey = GenerateMD5(key);
        var encryptedValue = desEncryption.Encrypt(value, password);
        PlayerPrefs.SetString(hashedKey, encryptedValue);
    }
    /// <summary>
    /// Getting decrypted value of string type
    /// </summary>
    public static string GetString(string key, string password)
    {
        var hashedKey = GenerateMD5(key);
        if (PlayerPrefs.HasKey(hashedKey))
        {
            DESEncryption desEncryption = new DESEncryption();
            var encryptedValue = PlayerPrefs.GetString(hashedKey);
            string value;
            // A failed decrypt also yields string.Empty, the same result as a missing key.
            desEncryption.TryDecrypt(encryptedValue, password, out value);
            return value;
        }

        return string.Empty;
    }
    /// <summary>
    /// Getting decrypted value of string type with default value fallback
    /// </summary>
    public static string GetString(string key, string defaultValue, string password)
    {
        string value;
        // Falls back to defaultValue when the key is absent or the decrypt fails.
        if (HasKey(key) && new DESEncryption().TryDecrypt(PlayerPrefs.GetString(GenerateMD5(key)), password, out value))
            return value;
        return defaultValue;
    }

    public static bool HasKey(string key)
    {
        var hashedKey = GenerateMD5(key);
        return PlayerPrefs.HasKey(hashedKey);
    }
    
    private static string GenerateMD5(string text)
    {
        using var algorithm = MD5.Create();
        var buffer = Encoding.UTF8.GetBytes(text);
        byte[] hashedBuffer = algorithm.ComputeHash(buffer);
        StringBuilder s = new StringBuilder();
        for (int i = 0; i < hashedBuffer.Length; i++)
        {
            // "X2" gives two uppercase hex digits per byte, so the 16-byte hash becomes 32
            // characters.
            s.Append(hashedBuffer[i].ToString("X2"));
        }

        return s.ToString();
    }
}
