using IZ.Core.Utils;

namespace IZ.Core.Assets
{
    /// <summary>
    /// The app's files: resources shipped with it, assets kept on the device, and both fetched
    /// from the assets origin when missing.
    /// </summary>
    public interface IAssetProvider
    {
        string Name { get; }

        /// <summary>Where shipped resources live; empty when they are looked up by name alone.</summary>
        string ResourceDirectory { get; }

        /// <summary>Where assets are kept on the device.</summary>
        string AssetDirectory { get; }

        byte[] GetResourceContents(string name);

        string GetResourceText(string name);

        string GetAssetPath(string relativePath);

        ZTask<T> GetResourceFromServer<T>(string path);

        /// <summary>The local path of an asset, downloaded first when it is not kept yet.</summary>
        ZTask<string> CacheAsset(string relativePath);
    }
}
