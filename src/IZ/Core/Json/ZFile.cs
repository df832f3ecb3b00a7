using System.IO;
using System.Threading.Tasks;

namespace IZ.Core.Json
{
    /// <summary>
    /// File reads and writes; a write creates the file's folder when it is missing.
    /// </summary>
    public static class ZFile
    {
        public static Task<string> ReadAllTextAsync(string path) => File.ReadAllTextAsync(path);

        public static Task WriteAllTextAsync(string path, string text)
        {
            EnsureDirectory(path);
            return File.WriteAllTextAsync(path, text);
        }

        public static Task WriteAllBytesAsync(string path, byte[] bytes)
        {
            EnsureDirectory(path);
            return File.WriteAllBytesAsync(path, bytes);
        }

        private static void EnsureDirectory(string path)
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
        }
    }
}
