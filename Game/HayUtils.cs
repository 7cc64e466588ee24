/*
 * Computes a file's MD5 as a 32-character lowercase hex string, or returns an empty string when
 * the file does not exist.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 常用工具函数
/// </summary>
public static class HayUtils
{
    /// <summary>
    /// 文件内容的MD5(小写十六进制); 文件不存在时返回空串, 与任何资源列表里的MD5都不相同
    /// </summary>
    public static string CalculateFileMd5(string filePath)
    {
        if (!File.Exists(filePath))
        {
            return string.Empty;
        }
        using (MD5 md5 = MD5.Create())
        using (FileStream stream = File.OpenRead(filePath))
        {
            byte[] hash = md5.ComputeHash(stream);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "x2" writes each of the 16 hash bytes as two lowercase hex digits, keeping
                // leading zeros.
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
