using System;
using System.Security.Cryptography;
using System.Text;

namespace Veldetro.Core.Mascot
{
    public static class MascotHash
    {
        /// <summary>
        /// Lower-case hex of the SHA-256 of the text's UTF-8 bytes, as the payload's hashes are.
        /// </summary>
        public static string Sha256(string text) =>
            Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(text)));
    }
}
