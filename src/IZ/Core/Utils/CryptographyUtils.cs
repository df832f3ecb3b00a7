using System;
using System.Security.Cryptography;
using System.Text;

namespace IZ.Core.Utils
{
    /// <summary>
    /// Hashes of text (UTF-8), as lower-case hex unless said otherwise.
    /// </summary>
    public static class CryptographyUtils
    {
        private const string Alphanumerics = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        public static string ToMd5Hash(this string text) => Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text ?? "")));

        public static string ToSha256String(this string text) => Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(text ?? "")));

        /// <summary>
        /// A short fingerprint for telling whether text changed.
        /// </summary>
        public static string ToChecksum(this string text) => Convert.ToHexStringLower(SHA1.HashData(Encoding.UTF8.GetBytes(text ?? "")));

        /// <summary>
        /// A keyed hash (HMAC-SHA256 under <paramref name="key"/>) written with letters and digits,
        /// cut to <paramref name="length"/> characters (at most 32).
        /// </summary>
        public static string ToSecureAlphanumericHash(string text, string key, int length)
        {
            var hash = HMACSHA256.HashData(Encoding.UTF8.GetBytes(key ?? ""), Encoding.UTF8.GetBytes(text ?? ""));
            var ret = new StringBuilder(length);
            for (var i = 0; i < Math.Min(length, hash.Length); i++) ret.Append(Alphanumerics[hash[i] % Alphanumerics.Length]);
            return ret.ToString();
        }
    }
}
