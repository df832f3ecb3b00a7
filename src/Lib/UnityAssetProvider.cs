using Cysharp.Threading.Tasks;
using IZ.Core.Assets;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using Lib.Networking;
using UnityEngine;

namespace Lib {

  /// <summary>
  /// Responsible for fetching and managing assets from the game and/or external urls.
  /// </summary>
  public class UnityAssetProvider: BaseAssetProvider {

    public override string Name => "UnityAssets";

    /// <summary>
    /// Unity resources are loaded without a directory prefix.
    /// </summary>
    public override string ResourceDirectory => "";

    /// <summary>
    /// Returns the contents of an asset located within the Unity Resource directory.
    /// </summary>
    /// <param name="name">The name of the file (re)source to fetch</param>
    /// <returns>An array of bytes, the file contents.</returns>
    public override byte[] GetResourceContents(string name) {
      ZContexts.Debug(Log, "[RESOURCE] load {name}", name);
      // The name is a Resources path without an extension, because ResourceDirectory is empty.
      TextAsset asset = Resources.Load<TextAsset>(name);
      if (asset == null) ZContexts.Warning(Log, "[RESOURCE] missing {name}", name);
      // A missing asset returns null after a warning rather than throwing.
      return asset != null ? asset.bytes : null;
    }

    protected override ZTask<byte[]> GetUrl(string url) {
      // Retries follow TransferPolicy.Default. Waits between attempts use the Update player loop
      // and ignore time scale.
      return TransferPolicy.Default.RunAsync<byte[]>(url, true, async n => {
        // A fresh request is created for each attempt, since a UnityWebRequest cannot be sent
        // twice.
        using var request = new UnityEngine.Networking.UnityWebRequest(url);
        request.downloadHandler = new UnityEngine.Networking.DownloadHandlerBuffer();

        var failure = await UnityTransfer.SendAsync(request, TransferPolicy.Default, Log, url, n);
        return failure is null ? TransferAttempt<byte[]>.Ok(request.downloadHandler.data) : TransferAttempt<byte[]>.Failed(failure);
      }, Log, (wait) => UniTask.Delay(wait, true, PlayerLoopTiming.Update));
    }
  }
}
