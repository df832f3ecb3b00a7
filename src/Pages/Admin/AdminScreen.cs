/*
 * Builds the admin screen from a synth list, a deep-link form and a mascot editor sub page, and
 * refills the list from the cached public synthesizers on every render. The deep link chooses the
 * sub page: the parts after the first are resolved against the admin site page, and the synths
 * admin page is used when that finds nothing. While the mascot admin page is current, the synth
 * list is hidden. Dispose releases both controllers before the base.
 */
using System.Linq;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using UnityEngine;
using UnityEngine.UIElements;
using IZ.Core.Contexts;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Admin;
using Veldetro.Core.Synths;

namespace Pages.Admin
{
    public class AdminScreen : TuneScreen<AdminSubPage>
    {
        public AdminScreen() { }

        private SynthTesterListController _synthList = null!;
        private DeepLinkForm _deepLinkForm = null!;

        public override TuneSitePage<AdminSubPage> SitePage => Tune.Sitemap.GetPage<AdminPage>();
        private AdminSubPage DefaultSubPage => SitePage.GetSubPage<SynthsAdminPage>();

        protected override void RenderData()
        {
            base.RenderData();
            // Assigned on every render, so changes to the cache appear on the next render.
            _synthList.Items = Tune.Me.SynthDefCache.PublicSynthesizers;
        }

        protected override void InflateUI()
        {
            _synthList = new(Context, Q<ListView>("synthList"), null);
            _deepLinkForm = new(Context, Q<VisualElement>("deepLinkContainer"));
            var mascotHost = new VisualElement { name = "mascotHost" };
            mascotHost.style.display = DisplayStyle.None;
            // The host starts hidden and is attached to Root before the editor is registered as a
            // sub page.
            Root.Add(mascotHost);
            AddSubPage(new MascotEditorController(this, mascotHost));
        }

        protected override void SetCurrentSubPageVisible(TuneDeepLink deepLink)
        {
            base.SetCurrentSubPageVisible(deepLink);
            Q<ListView>("synthList").style.display = SubPage is MascotAdminPage ? DisplayStyle.None : DisplayStyle.Flex;
        }

        protected override UniTask<TuneSubPage> GetSubPage(TuneDeepLink link)
        {
            // For parts ["a","b","c"], ["b","c"] is resolved. A link with a single part gives
            // null, so the default is used.
            AdminSubPage? subPage = link.Parts.Length >= 2 ? SitePage.GetSubPage(link.Parts.Skip(1).ToArray()) : null;
            return UniTask.FromResult<TuneSubPage>(subPage ?? DefaultSubPage);
        }

        public override void Dispose()
        {
            _deepLinkForm.Dispose();
            _synthList.Dispose();
            base.Dispose();
        }
    }
}
