using System;
using System.Security.Cryptography;
using System.Text;

namespace Rework
{
    /// <summary>
    /// Hash helper the installer uses to re-hash user passwords: the SHA digest of the text's UTF-8
    /// bytes, as lowercase hexadecimal.
    /// </summary>
    public static class Crypto
    {
        public enum SHA_Type
        {
            SHA_256,
            SHA_512
        }

        public static string ToSHA(string value, SHA_Type type)
        {
            using (HashAlgorithm sha = type == SHA_Type.SHA_512 ? (HashAlgorithm)SHA512.Create() : SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(value ?? ""));
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
