using System;

namespace Veldetro.Core.Auth
{
    public static class EmailLinks
    {
        /// <summary>
        /// The path itself when it is one local path of this site ("/x/y"), otherwise null, so a
        /// link carried through an email or a login never sends the visitor elsewhere.
        /// </summary>
        public static string SafeReturnPath(string path)
        {
            if (string.IsNullOrEmpty(path) || path.Length > 512) return null;
            if (path[0] != '/' || path.StartsWith("//", StringComparison.Ordinal)) return null;
            if (path.IndexOf('\\') >= 0 || path.Contains("://", StringComparison.Ordinal)) return null;
            foreach (var character in path)
                if (char.IsControl(character) || char.IsWhiteSpace(character)) return null;
            return path;
        }
    }
}
