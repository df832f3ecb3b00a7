using IZ.Core.Navigation;
using Lib.Behaviours;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Home;
using UnityEngine.UIElements;

namespace Pages.Home
{
    public class HomeScreen : TuneScreen
    {
        public override TuneSitePage Page => Tune.Sitemap.GetPage<HomePage>();

        /// <summary>
        /// The home page is not saved as a page deeplink.
        /// </summary>
        public override bool ShouldSavePageDeeplink => false;

        /// <summary>
        /// The controller takes the element named "marketing" from this screen's tree; the
        /// controller then clears and rebuilds that element itself.
        /// </summary>
        protected override void InflateUI() =>
            this.AddController(new HomeMarketingController(Context, this.Q<VisualElement>("marketing")));
    }
}
