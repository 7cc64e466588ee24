/*
 * Encryption turns the text into UTF-8 bytes, runs them through a DES CryptoStream and returns
 * Base64. Decryption reverses these steps. Both sides size the key to exactly 8 bytes with _Key.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 本地保存的密码用DES加密(密钥与向量都取key的前8个字节)，存为Base64
/// </summary>
public static class EncryptAndDecrypt
{
    public static string EncryptDES(string text, string key)
    {
        using (DES des = DES.Create())
        using (MemoryStream ms = new MemoryStream())
        {
            // A short key is zero-padded and a long one is cut. For example, "abc" fills 3 of the
            // 8 bytes. The count is in UTF-8 bytes, so a multi-byte character can be split.
            byte[] keyBytes = _Key(key);
            using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(keyBytes, keyBytes), CryptoStreamMode.Write))
            {
                // A null text encrypts the same as an empty one.
                byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
                cs.Write(data, 0, data.Length);
            }
            // The CryptoStream is disposed before this read, which writes the final padded block
            // into the memory stream.
            return Convert.ToBase64String(ms.ToArray());
        }
    }

    //解不开(不是本类加密的文本)时原样返回
    public static string DecryptDES(string text, string key)
    {
        try
        {
            using (DES des = DES.Create())
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] keyBytes = _Key(key);
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(keyBytes, keyBytes), CryptoStreamMode.Write))
                {
                    byte[] data = Convert.FromBase64String(text);
                    cs.Write(data, 0, data.Length);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
        catch (Exception)
        {
            // Bad Base64, wrong padding or a null text throws inside the try and lands here.
            return text;
        }
    }

    static byte[] _Key(string key)
    {
        byte[] keyBytes = new byte[8];
        byte[] src = Encoding.UTF8.GetBytes(key);
        Array.Copy(src, keyBytes, Math.Min(src.Length, keyBytes.Length));
        return keyBytes;
    }
}
