/*
 * Builds the authentication section: login, signup, email confirmation, password reset, subscribe,
 * subscription and resume pages, none of them listed in the sitemap. Login and signup use the
 * WebGL browser embedding, and signup holds a nested download page whose path component is
 * "download". LoginAuthPage also reduces a returnUrl query value to a same-origin path, or to null
 * when it can't.
 */
using IZ.Core.Contexts;
using IZ.Core.Navigation;

namespace Veldetro.Core.Sitemap.Auths
{
    public class AuthPage : TuneSitePage<AuthSubPage>
    {
        public override bool IncludeInSiteMap => false;

        public AuthPage(IZContext context)
            : base(context, TuneSiteCategory.Auth, "Authenticate")
        {
            AddSubPage(new LoginAuthPage(this));
            AddSubPage(new SignupAuthPage(this));
            AddSubPage(new ConfirmEmailAuthPage(this));
            AddSubPage(new ResetPasswordAuthPage(this));
            AddSubPage(new SubscribeAuthPage(this));
            AddSubPage(new SubscriptionAuthPage(this));
            AddSubPage(new ResumeAuthPage(this));
        }
    }

    /// <summary>
    /// Hides every auth sub-page from the sitemap and supplies their shared suffix.
    /// </summary>
    public abstract class AuthSubPage : TuneSubPage
    {
        protected override string SubPageSuffix => "AuthPage";
        public override bool IncludeInSiteMap => false;

        protected AuthSubPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }

    public class ConfirmEmailAuthPage : AuthSubPage
    {
        public ConfirmEmailAuthPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }
    public class DownloadSignupAuthPage : AuthSubPage
    {
        public override string PathComponent => "download";

        public DownloadSignupAuthPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }

    public class LoginAuthPage : AuthSubPage
    {
        public override EmbeddingBehaviour EmbedBehaviour => EmbeddingBehaviour.WebGlBrowser;

        // Query parameter holding the path to return to after login.
        public const string ReturnUrlParam = "returnUrl";

        // Sanitizes a returnUrl for the redirect: a same-origin PATH only.
        // Absolute/protocol-relative/backslash-smuggled URLs are rejected (open-redirect
        // guard).
        public static string SafeReturnPath(string returnUrl)
        {
            // Null, empty and whitespace-only input all give null.
            if (string.IsNullOrWhiteSpace(returnUrl))
            {
                return null;
            }

            // Trimming first means " /songs " is accepted as "/songs".
            var trimmed = returnUrl.Trim();
            if (trimmed[0] != '/' || (trimmed.Length > 1 && (trimmed[1] == '/' || trimmed[1] == '\\')))
            {
                return null;
            }

            // A control character anywhere, such as a tab or newline, rejects the whole value.
            foreach (var c in trimmed)
            {
                if (char.IsControl(c))
                {
                    return null;
                }
            }

            return trimmed;
        }
        public override string Title => "Login";
        public LoginAuthPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }

    public class ResetPasswordAuthPage : AuthSubPage
    {
        public ResetPasswordAuthPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }

    public class ResumeAuthPage : AuthSubPage
    {
        public ResumeAuthPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }

    public class SignupAuthPage : AuthSubPage
    {
        public override EmbeddingBehaviour EmbedBehaviour => EmbeddingBehaviour.WebGlBrowser;

        public SignupAuthPage(TuneSitePage sitePage) : base(sitePage)
        {
            // The download page is added under signup, not under the auth page, yet is given the
            // auth site page.
            AddSubPage(new DownloadSignupAuthPage(sitePage));
        }
    }

    public class SubscribeAuthPage : AuthSubPage
    {
        public SubscribeAuthPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }
    public class SubscriptionAuthPage : AuthSubPage
    {
        public SubscriptionAuthPage(TuneSitePage sitePage) : base(sitePage)
        {
        }
    }
}
