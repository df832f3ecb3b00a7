using Cysharp.Threading.Tasks;

namespace Pages.Account.UserSettings
{
    // Browser interop is stubbed out on this build: push is never available.
    internal static class BrowserPushInterop
    {
        /// <summary>
        /// Always "false", whatever the operation or key.
        /// </summary>
        public static UniTask<string> Invoke(string operation, string key = "") =>
            UniTask.FromResult("false");
    }
}
