/*
 * A screen that builds no UI of its own. It reports the home page as its page and never asks the
 * navigator to change the URL.
 */
using Lib.UI;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Home;
using Veldetro.Core.Sitemap.Lessons;
using Veldetro.Core.Sitemap.SheetMusic;
using UnityEngine.UIElements;

namespace Components.Screens
{
    public class DummyScreen : TuneScreen
    {
        public override TuneSitePage Page => Tune.Sitemap.GetPage<HomePage>();

        public override bool ShouldChangeUrl => false;

        protected override void InflateUI()
        {
            
        }
    }
}
