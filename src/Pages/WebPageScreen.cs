using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Pages.WebPages;
using Veldetro.Core.Sitemap;
using UnityEngine.UIElements;

namespace Pages
{
    /// <summary>
    /// A screen that shows the web page of the path it was opened with.
    /// </summary>
    public abstract class WebPageScreen : TuneScreen
    {
        public WebPageController CurrentWebPageController { get; private set; }

        protected override void InflateUI()
        {
            CurrentWebPageController = AddController(new WebPageController(this, Q<VisualElement>("web")));
        }

        public override async UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav)
        {
            await base.HandleDeepLink(link, isWebNav);
            await CurrentWebPageController.LoadWebPage(link.Path, true, true);
        }
    }
}
