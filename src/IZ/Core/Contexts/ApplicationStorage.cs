using System.IO;
using IZ.Core.Assets;

namespace IZ.Core.Contexts
{
    /// <summary>
    /// The app's folders: the user's own files, temporary files and the assets kept under the
    /// user's folder.
    /// </summary>
    public class ApplicationStorage
    {
        public ApplicationStorage(string company, string userDir, IAssetProvider assets, string tmpDir)
        {
            Company = company;
            UserDir = userDir;
            TmpDir = tmpDir ?? Path.Combine(Path.GetTempPath(), company ?? "app");
            Assets = assets;
            if (assets is BaseAssetProvider provider && provider.AssetDirectory == null)
            {
                provider.AssetDirectory = Path.Combine(userDir, "assets");
            }
        }

        public string Company { get; }

        public string UserDir { get; }

        public string TmpDir { get; }

        public IAssetProvider Assets { get; }
    }
}
