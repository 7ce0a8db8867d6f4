/*
 * Hashes text as UTF-8 with MD5 and returns the 16-byte digest as 32 uppercase hex digits, two per
 * byte via the X2 format.
 */
using System.Security.Cryptography;
using System.Text;

namespace HJFramework.HJCryptography
{
    /// <summary>
    /// MD5 摘要：UTF-8 文本的 32 位大写十六进制串
    /// </summary>
    public class MD5HashProvider
    {
        public string CreateStringUseKey(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                // A null text throws ArgumentNullException from Encoding.GetBytes before any
                // hashing.
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }
    }
}
