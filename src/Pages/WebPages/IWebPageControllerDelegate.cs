using IZ.Core.Observability;

namespace Pages.WebPages
{
    /// <summary>
    /// The screen hosting a web page: follows its redirects and plays or listens to what it links.
    /// </summary>
    public interface IWebPageControllerDelegate : IHaveContext
    {
        void OnWebPageRedirect(string path);

        void OnClickedPlayable(string playableId);

        void OnClickedListenable(string playableId);
    }
}
