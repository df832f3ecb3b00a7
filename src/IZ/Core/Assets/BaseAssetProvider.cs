/*
 * Keeps local asset files and reads resources, with subclasses supplying the raw resource bytes
 * and the URL fetch. Resource text and server JSON are both decoded as UTF-8. CacheAsset maps a
 * relative path under AssetDirectory and returns it if the file is there; otherwise it downloads
 * the path from Origin and writes it. AssetDirectory must be set before any asset path is built,
 * and Origin before any server call, or an InvalidOperationException naming the provider is
 * thrown.
 */
using System;
using System.IO;
using System.Text;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Utils;

namespace IZ.Core.Assets
{
    /// <summary>
    /// Resources and assets with the platform's part left to subclasses: reading a resource and
    /// fetching a URL.
    /// </summary>
    public abstract class BaseAssetProvider : LogicBase, IAssetProvider
    {
        public abstract string Name { get; }

        public abstract string ResourceDirectory { get; }

        public string AssetDirectory { get; set; }

        /// <summary>The origin assets are fetched from; set from the app.</summary>
        public string Origin { get; set; }

        public abstract byte[] GetResourceContents(string name);

        protected abstract ZTask<byte[]> GetUrl(string url);

        public string GetResourceText(string name)
        {
            byte[] bytes = GetResourceContents(name);
            // A null result from the subclass comes back as null text rather than throwing.
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        public string GetAssetPath(string relativePath) =>
            Path.Combine(AssetDirectory ?? throw new InvalidOperationException($"{Name} has no asset directory"), relativePath);

        public async ZTask<T> GetResourceFromServer<T>(string path)
        {
            byte[] bytes = await GetUrl(ServerUrl(path));
            return ZJson.DeserializeObject<T>(Context, Encoding.UTF8.GetString(bytes));
        }

        public async ZTask<string> CacheAsset(string relativePath)
        {
            string target = GetAssetPath(relativePath);
            // An existing file is returned as it is, with no size or freshness check, so a kept
            // asset is reused until it is deleted.
            if (File.Exists(target))
            {
                return target;
            }
            byte[] bytes = await GetUrl(ServerUrl(relativePath));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            string part = target + ".part";
            // The bytes go to a ".part" file that is then moved over the target, so the target
            // path only appears once the whole download is written; an interrupted write leaves
            // just the ".part" file, which the next call overwrites.
            await File.WriteAllBytesAsync(part, bytes);
            File.Move(part, target, true);
            ZContexts.Debug(Log, "[ASSET] kept {path} ({bytes} bytes)", relativePath, bytes.Length);
            return target;
        }

        /// <summary>
        /// Backslashes become slashes and the slashes at the joint collapse to one: Origin "o/"
        /// with path "\a\b.png" gives "o/a/b.png".
        /// </summary>
        private string ServerUrl(string path) =>
            (Origin ?? throw new InvalidOperationException($"{Name} has no assets origin")).TrimEnd('/') + "/" + path.Replace('\\', '/').TrimStart('/');
    }
}
