/*
 * Returns the MD5 digest of a string's bytes, UTF-8 unless another encoding is given, as 32
 * lowercase hex characters, two per byte via x2; null or empty input gives an empty string.
 */
using System.Security.Cryptography;
using System.Text;

namespace Sources.Mono.Utils
{
    public class EncryptUtils
    {
        public static string MD5Encrypt(string input)
        {
            return MD5Encrypt(input, Encoding.UTF8);
        }

        public static string MD5Encrypt(string input, Encoding encode)
        {
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            byte[] inputBytes = encode.GetBytes(input);

            var md5 = new MD5CryptoServiceProvider();
            byte[] hash = md5.ComputeHash(inputBytes);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
