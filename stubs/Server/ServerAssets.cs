// Stand-in for the program's server: its resources and assets, the files shipped in its Resources folder.
using System.IO;
using System.Net.Http;
using IZ.Core.Assets;
using IZ.Core.Contexts;
using IZ.Core.Utils;

namespace Veldetro.Server
{
    /// <summary>
    /// Resources read from the program's Resources, copied beside the server: the seeds' web pages,
    /// scores and synth catalogue; the assets the seeds write are the storage's own folder.
    /// </summary>
    public class ServerAssets : BaseAssetProvider
    {
        private static readonly HttpClient Http = new HttpClient();

        public ServerAssets(IZContext context, string directory)
        {
            Context = context;
            ResourceDirectory = directory;
        }

        public override string Name => "ServerAssets";

        public override string ResourceDirectory { get; }

        public override byte[] GetResourceContents(string name)
        {
            string path = Find(name);
            return path == null ? null : File.ReadAllBytes(path);
        }

        /// <summary>The file a resource or asset path names inside the folder, or null.</summary>
        public string Find(string relativePath)
        {
            string root = Path.GetFullPath(ResourceDirectory);
            string path = Path.GetFullPath(Path.Combine(root, relativePath.Replace('\\', '/').TrimStart('/')));
            return path.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(path) ? path : null;
        }

        protected override async ZTask<byte[]> GetUrl(string url) => await Http.GetByteArrayAsync(url);
    }
}
