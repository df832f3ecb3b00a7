using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.UI;
using Pages.Play;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Tools;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Tools
{
    /// <summary>
    /// The Tools screen: holds the metronome and the chord finder, and shows the one the deep link's
    /// path names. The metronome runs on the audio clock.
    /// </summary>
    public class ToolsScreen : WebPageScreen
    {
        private string _path = "";
        private MetronomeController _metronome;
        private PianoChordFinderController _chordFinder;

        public override TuneSitePage Page => Tune.Sitemap.GetPage<ToolsPage>();

        public override TuneSubPage CurrentSubPage =>
            _path.StartsWith("tools/metronome") ? Tune.Sitemap.GetPage<ToolsPage>().GetSubPage<MetronomeToolsPage>() : null;

        public override async UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav)
        {
            // A null path counts as empty, so no tool is shown.
            _path = link.Path ?? "";
            await base.HandleDeepLink(link, isWebNav);

            // The metronome shows only on its own path, and stops when that path is left.
            _metronome.SetOnTool(_path.StartsWith("tools/metronome"));

            // Unlike the metronome check, this match is exact; only a trailing slash is tolerated.
            var chordFinder = _path.TrimEnd('/') == "tools/chord-finder";
            if (_chordFinder.IsVisible != chordFinder)
                _chordFinder.IsVisible = chordFinder;

            if (chordFinder)
                await _chordFinder.RestoreDraft(link.QueryString);
        }

        protected override void InflateUI()
        {
            base.InflateUI();

            var card = this.Q<VisualElement>("metronome");
            this.Q<VisualElement>("headerBox").Add(card);
            // The card moves into the header box before the controller builds into it.
            _metronome = this.AddSubPage(new MetronomeController(this, card));

            var analyser = this.Q<VisualElement>("chord-finder");
            this.Q<VisualElement>("headerBox").Add(analyser);
            // Hidden until a deep link names its path.
            analyser.SetDisplayVisible(false);
            _chordFinder = new PianoChordFinderController(Context, analyser);
        }

        protected override void Update()
        {
            base.Update();

            // While the metronome runs it is handed the audio clock every frame.
            if (_metronome is { IsRunning: true })
                _metronome.Tick(AudioSettings.dspTime);
        }

        public override void OnBecameHidden()
        {
            if (_chordFinder != null)
                _chordFinder.IsVisible = false;
            base.OnBecameHidden();
        }

        public override void Dispose()
        {
            _chordFinder?.Dispose();
            base.Dispose();
        }
    }
}
