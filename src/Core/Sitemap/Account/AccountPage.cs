/*
 * Builds the account section, open to the User role and above, and registers its six sub-pages in
 * order. Each sub-page gets the "AccountPage" suffix through AccountSubPage. The personal page
 * uses "me" as its path component, and the music library is left out of the sitemap and builds
 * deep links that play one composition.
 */
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Navigation;

namespace Veldetro.Core.Sitemap.Account
{
    public class AccountPage : TuneSitePage<AccountSubPage>
    {
        public override ZUserRole MinimumRoleRequired => ZUserRole.User;

        public AccountPage(IZContext context)
            : base(context, TuneSiteCategory.Account, "Account")
        {
            AddSubPage(new MyAccountPage(this));
            AddSubPage(new InstrumentsAccountPage(this));
            AddSubPage(new SpeakersAccountPage(this));
            AddSubPage(new MicrophonesAccountPage(this));
            AddSubPage(new WebCamsAccountPage(this));
            AddSubPage(new MusicAccountPage(this));
        }
    }

    /// <summary>
    /// Shared base that supplies the suffix for every account sub-page.
    /// </summary>
    public abstract class AccountSubPage : TuneSubPage
    {
        protected override string SubPageSuffix => "AccountPage";

        protected AccountSubPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }

    public class InstrumentsAccountPage : AccountSubPage
    {
        public InstrumentsAccountPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }

    public class MicrophonesAccountPage : AccountSubPage
    {
        public MicrophonesAccountPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }

    /// <summary>
    /// Example: PlayPath("abc") gives "account/music#play-abc!".
    /// </summary>
    public class MusicAccountPage : AccountSubPage
    {
        // Route of the user's music library.
        public const string Route = "account/music";

        public override bool IncludeInSiteMap => false;

        // Deep link into this library that plays a single composition ("#play-<id>!").
        public static string PlayPath(string scoreId) => Route + "#play-" + scoreId + "!";

        public MusicAccountPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }

    public class MyAccountPage : AccountSubPage
    {
        public override string PathComponent => "me";

        public MyAccountPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }
    public class SpeakersAccountPage : AccountSubPage
    {
        public SpeakersAccountPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }
    public class WebCamsAccountPage : AccountSubPage
    {
        public WebCamsAccountPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }
}
