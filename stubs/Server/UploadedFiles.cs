// Stand-in for the program's server: the file storage that upload grants PUT to, in memory.
using System.Collections.Generic;

namespace Veldetro.Server
{
    /// <summary>The bytes PUT to each upload path, with their content type.</summary>
    public class UploadedFiles
    {
        private readonly Dictionary<string, (string ContentType, byte[] Bytes)> _files = new Dictionary<string, (string, byte[])>();

        public void Put(string path, string contentType, byte[] bytes)
        {
            lock (_files)
            {
                _files[path] = (contentType ?? "application/octet-stream", bytes);
            }
        }

        public bool TryGet(string path, out (string ContentType, byte[] Bytes) file)
        {
            lock (_files)
            {
                return _files.TryGetValue(path, out file);
            }
        }
    }
}
