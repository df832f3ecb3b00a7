/*
 * Screen with no interface of its own that, on a deep link, starts the app's contact flow, waits
 * two seconds and then navigates away, either to the user's saved restore link or to the fallback
 * startup link.
 */
using System;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Veldetro.Core.Analytics;
using Veldetro.Core.Sitemap;

namespace Pages.Contact
{
    public class ContactScreen : TuneScreen
    {
        public override TuneSitePage Page => Tune.Sitemap.GetPage<ContactPage>();

        public override bool ShouldChangeUrl => false;

        public override bool ShouldSavePageDeeplink => false;

        protected override void InflateUI()
        {
            return;
        }
        
        public override async UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav)
        {
            await base.HandleDeepLink(link, isWebNav);
            Tune.AppFlow.Contact();
            await Task.Delay(2000);
            
            // The restore link is used only when it exists and its path does not start with
            // "contact". A missing link or another contact path both go to the fallback link, so
            // the user is never sent back to this screen.
            if (!(Tune.Me.Prefs.RestoreLink?.Path.StartsWith("contact") ?? true))
            {
                Tune.Navigator.OpenDeepLink(Tune.Me.Prefs.RestoreLink);
                return;
            }
            Tune.Navigator.OpenDeepLink(Tune.AppFlow.GetFallbackStartupLink());
        }
    }
}
