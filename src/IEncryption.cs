/// <summary>
/// A password cipher for saved text, as SecurePlayerPrefs uses it. TryDecrypt gives back false and
/// an empty string when the text cannot be read with that password.
/// </summary>
public interface IEncryption
{
	string Encrypt(string plainText, string password);
	bool TryDecrypt(string cipherText, string password, out string plainText);
}
