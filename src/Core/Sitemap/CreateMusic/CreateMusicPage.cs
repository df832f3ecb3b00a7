/*
 * Builds the create-music section and registers the piano chord finder as its only sub-page.
 * CreateMusicSubPage is concrete and takes an optional parent sub-page, null by default, which it
 * passes straight to TuneSubPage.
 */
using IZ.Core.Contexts;
using IZ.Core.Navigation;

namespace Veldetro.Core.Sitemap.CreateMusic
{
    public class CreateMusicPage : TuneSitePage<CreateMusicSubPage>
    {
        public CreateMusicPage(IZContext context)
            : base(context, TuneSiteCategory.CreateMusic, "Create Music")
        {
            AddSubPage(new PianoChordFinderMusicPage(this));
        }
    }

    public class CreateMusicSubPage : TuneSubPage
    {
        protected override string SubPageSuffix => "MusicPage";

        public CreateMusicSubPage(TuneSitePage sitePage, TuneSubPage parent = null)
            : base(sitePage, parent)
        {
        }
    }

    public class PianoChordFinderMusicPage : CreateMusicSubPage
    {
        public PianoChordFinderMusicPage(TuneSitePage sitePage, TuneSubPage parent = null)
            : base(sitePage, parent)
        {
        }
    }
}
