/*
 * Reverses Encrypter.Encrypt: each char maps back to one byte through EncryptData.gate, and the
 * bytes are decoded as UTF-16.
 */
using System.Text;

public class Decrypter
{
    #region Methods
    public static string Decrypt(string text)
    {
        byte[] encryptBytes = new byte[text.Length];

        for (int i = 0; i < text.Length; i++)
        {
            encryptBytes[i] = EncryptData.gate.GetDecryptedByte(text[i]);
        }

        return Encoding.Unicode.GetString(encryptBytes);
    }
    #endregion
}
