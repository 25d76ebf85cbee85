/*
 * Builds one shared 256-entry table once, in which byte b maps to the b-th consecutive char from a
 * fixed base, so no two bytes share a char; Encrypter and Decrypter use it in both directions.
 */
using UnityEngine;

public class EncryptData
{
    #region Variables
    public static readonly EncryptData gate = new EncryptData();
    private char[] encryptBytes;
    #endregion
    #region Methods
    private EncryptData()
    {
        encryptBytes = new char[byte.MaxValue + 1];

        for (int i = 0; i < encryptBytes.Length; i++)
        {
            encryptBytes[i] = (char)(13376 + i);
        }
    }

    public char GetEncryptedByte(byte b)
    {
        return encryptBytes[b];
    }

    public byte GetDecryptedByte(char c)
    {
        // Linear scan over all entries; an unknown char logs an error and returns 0, which looks
        // the same as a real zero byte.
        for (int b = 0; b < encryptBytes.Length; b++)
        {
            if (encryptBytes[b] == c)
            {
                return (byte)b;
            }
        }

        Debug.LogError("Encrypted Byte not found!");
        return 0;
    }
    #endregion
}
