namespace IZ.Core.Navigation
{
    /// <summary>
    /// How a page is shown when the site embeds the app: in the browser game or handed to the
    /// native app where there is one.
    /// </summary>
    public enum EmbeddingBehaviour
    {
        PreferNative,
        WebGlBrowser,
    }
}
