/*
 * Hosts the jam page. It builds one JamSessionController, plus a second one for local testing in
 * the editor, forwards per-frame updates to them, and maps deep links to opening or joining a
 * session.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Jams;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Jams
{
    public class JamScreen : TuneScreen
    {
        public VisualTreeAsset JamMemberSettingsTemplate;
        public VisualTreeAsset ShareJamTemplate;
        public bool DualMode = true;

        private JamSessionController _session;
        private JamSessionController _session2;

        #region Properties

        public override TuneSitePage Page => Tune.Sitemap.GetPage<JamPage>();

        #endregion

        #region Navigation

        /// <summary>
        /// Activates the screen first. Only the verb "join", matched case-insensitively, does
        /// anything further, and it needs a non-blank code.
        /// </summary>
        public async UniTask Open(string verb = null, string code = null)
        {
            await Activate();

            verb = verb?.ToLowerInvariant();
            if (verb == "join")
            {
                if (string.IsNullOrWhiteSpace(code))
                {
                    Log.Warning("[JAM] cannot join an empty code");
                    return;
                }

                await _session.DoJoin(code);
            }
        }

        public override TuneDeepLink GetCurrentDeepLink()
        {
            // Without an active session the link is just the jam category; with one it encodes
            // "join" plus the session key, the form that Open accepts back.
            return _session?.Jam?.Session == null ? TuneDeepLink.FromCategory(Context, TuneSiteCategory.Jam) : TuneDeepLink.FromCategory(Context, TuneSiteCategory.Jam, "join", _session.Jam.Session.Key);
        }

        public override UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav)
        {
            // Part 1 of the link is the verb and part 2 is the code.
            return Open(link.GetPart(1), link.GetPart(2));
        }

        #endregion

        protected override void InflateUI()
        {
            _session = new JamSessionController(this, Q<VisualElement>("session"));

            var session2 = Q<VisualElement>("session2");
            // The second session panel survives only when DualMode is on, the game runs in the
            // editor and the environment is at most Development. Otherwise the panel is removed
            // from the tree and _session2 stays null.
            if (!DualMode || !Application.isEditor || Context.App.Env > IZ.Core.ZEnvironment.Development)
                Root.Remove(session2);
            else
                _session2 = new JamSessionController(this, session2, 10);
        }

        protected override void Update()
        {
            base.Update();

            // Sessions are not updated while the screen is hidden.
            if (IsHidden)
                return;

            _session?.Update();
            _session2?.Update();
        }
    }
}
