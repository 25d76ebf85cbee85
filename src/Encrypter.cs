/*
 * Takes the string's UTF-16 bytes and replaces each byte with its char from EncryptData.gate, so
 * the result has two chars per input char; for example, "ab" gives four chars.
 */
using System.Text;

public class Encrypter
{
    #region Methods
    public static string Encrypt(string text)
    {
        StringBuilder stringBuilder = new StringBuilder();
        byte[] encryptBytes = Encoding.Unicode.GetBytes(text);

        for (int i = 0; i < encryptBytes.Length; i++)
        {
            stringBuilder.Append(EncryptData.gate.GetEncryptedByte(encryptBytes[i]));
        }

        return stringBuilder.ToString();
    }
    #endregion
}
