/*
 * Builds the sign-in screen. It maps a deep link's path segments onto one of its registered
 * sub-page controllers, and falls back to the login view when nothing matches. InflateUI binds
 * each controller to a named element in the screen's tree. The controllers then drive their forms,
 * navigation and requests through the shared Tune services. The login controller can also take
 * credentials handed to it directly: it fills its fields, presses submit and clears the fields
 * afterwards.
 */
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Auth;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Auths;
using UnityEngine.UIElements;

namespace Pages.Auth
{
    public class AuthScreen : TuneScreen<AuthSubPage>
    {

        public override TuneSitePage<AuthSubPage> SitePage => Tune.Sitemap.GetPage<AuthPage>();

        public override bool ShouldSavePageDeeplink => false;

        public override UniTask HandleDeepLink(TuneDeepLink link, bool isWebNav)
        {

            // A link of exactly auth/signup/download is rebuilt from that fixed path before the
            // base handler sees it; any other link passes through unchanged.
            if (link.Parts.Length == 3 && link.GetPart(0) == "auth" 
                                       && link.GetPart(1) == "signup" && link.GetPart(2) == "download")
            {
                link = new(Context, "/auth/signup/download");
            }
            Log.Information("[AUTH] {link}", link);
            return base.HandleDeepLink(link, isWebNav);
        }

        protected override UniTask<TuneSubPage> GetSubPage(TuneDeepLink link)
        {
            // The first segment names this screen, so the remaining segments select the sub-page:
            // "/auth/signup" has parts ["auth","signup"] and looks up ["signup"]. A one-part link,
            // or a lookup that yields null, falls back to the login sub-page.
            var page = link.Parts.Length >= 2
                ? SitePage.GetSubPage(link.Parts.Skip(1).ToArray())
                : null;

            page ??= SitePage.GetSubPage<LoginAuthPage>();


            return UniTask.FromResult<TuneSubPage>(page);
        }

        protected override void SetCurrentSubPageVisible(TuneDeepLink deepLink)
        {
            Log.Information("[AUTH] show {page}", SubPage);

            base.SetCurrentSubPageVisible(deepLink);
        }

        protected override void InflateUI()
        {
            // Each named child must exist in the screen's element tree; the signup and download
            // views share one controller type and differ only in the final flag.
            AddSubPage<LoginController>(new LoginController(this, Q<VisualElement>("login")));
            AddSubPage<SignupController>(new SignupController(this, Q<VisualElement>("signup"), false));
            AddSubPage<SignupController>(new SignupController(this, Q<VisualElement>("download"), true));
            AddSubPage<ResetPasswordController>(new ResetPasswordController(this, Q<VisualElement>("reset")));
            AddSubPage<ConfirmEmailController>(new ConfirmEmailController(this, Q<VisualElement>("confirm")));
            AddSubPage<SubscribeController>(new SubscribeController(this, Q<VisualElement>("subscribe")));
            AddSubPage<SubscriptionController>(new SubscriptionController(this, Q<VisualElement>("subscription")));
            AddSubPage<ResumeController>(new ResumeController(this, Q<VisualElement>("resume")));
        }
    }

    public abstract class AuthScreenSubPageController<T> : TuneScreenSubPageController<T> 
        where T : AuthSubPage
    {

        /// <summary>
        /// The same screen given to the base constructor, held here under its concrete type.
        /// </summary>
        protected readonly AuthScreen _authScreen;

        protected AuthScreenSubPageController(AuthScreen screen, VisualElement root) : base(screen, root)
        {
            _authScreen = screen;
        }
    }



    public class LoginController : AuthScreenSubPageController<LoginAuthPage>
    {

        private readonly TextField _username;
        private readonly TextField _password;
        private readonly ApiFormController _loginForm;

        IIdentityStore? _sessionStore;
        /// <summary>
        /// Resolved from the context on first access and cached in the backing field.
        /// </summary>
        IIdentityStore IdentityStore => _sessionStore ??= Context.GetRequiredService<IIdentityStore>();


        public LoginController(AuthScreen auth, VisualElement root) : base(auth, root)
        {
            _username = Q<TextField>("username");
            _password = Q<TextField>("password");
            _loginForm = new(this, _username, _password);
            AddApiForm(_loginForm);
            VisualElements.AddClassToAll(_username, _password, "smoke-credential-field");

            AddButtonCallback(Q<Button>("toggle"), () => Tune.Navigator.OpenPage<AuthPage, SignupAuthPage>());
            AddButtonCallback(Q<Button>("forgot"), () => Tune.Navigator.OpenPage<AuthPage, ResetPasswordAuthPage>());

            // Only a last login that is still marked logged in prefills the username; the password
            // is never prefilled.
            if (IdentityStore.LastLogin?.IsLoggedIn == true)
            {
                _username.SetValueWithoutNotify(IdentityStore.LastLogin.Username);
            }
        }
        /// <summary>
        /// Returns true only when the root, both fields and the submit button are all on screen and
        /// enabled, the assigned values read back unchanged, and pressing submit reports true.
        /// Whatever the outcome, fields it wrote to are cleared without change events and the
        /// credentials object is disposed, so the caller must not use it afterwards.
        /// </summary>
        internal bool SubmitLaunchInput(SmokeLoginCredentials credentials) {
            var enteredCredentials = false;
            try {
                var fieldsEditable = VisualElements.IsOnScreenAndEnabled(Root) &&
                                     VisualElements.IsOnScreenAndEnabled(_username) &&
                                     VisualElements.IsOnScreenAndEnabled(_password) &&
                                     VisualElements.IsOnScreenAndEnabled(_loginForm.SubmitButton);

                if (fieldsEditable) {
                    enteredCredentials = true;
                    _username.value = credentials.Username;
                    _password.value = credentials.Password;
                    // If either field does not hold exactly the value just assigned, submit is not
                    // pressed and false is returned; the finally block still clears both fields.
                    if (_username.value != credentials.Username || _password.value != credentials.Password) {
                        return false;
                    }
                }
                return fieldsEditable && _loginForm.Form.PressSubmitButton();
            }
            finally {
                if (enteredCredentials) {
                    _username.SetValueWithoutNotify("");
                    _password.SetValueWithoutNotify("");
                }
                credentials.Dispose();
            }
        }

        public override async UniTask<bool> SubmitForm(ApiFormController apiForm)
        {

            // Both inputs need at least four characters; a three-character name shows an error and
            // still returns true without any login request.
            if (_username.text.Length < 4)
            {
                OnApiError("Username is too short.");
                return true;
            }

            if (_password.text.Length < 4)
            {
                OnApiError("Password is too short.");
                return true;
            }

            await DoLogin();

            return true;
        }

        private async UniTask DoLogin()
        {
            // The password field is cleared only after the login call completes; if the call
            // throws, the typed password stays.
            await Tune.Login(new LoginArgs { Username = _username.text, Password = _password.text });
            _password.value = "";
        }

        /// <summary>
        /// Fields are emptied without firing change callbacks before the base controller is
        /// disposed.
        /// </summary>
        public override void Dispose()
        {
            _username.SetValueWithoutNotify("");
            _password.SetValueWithoutNotify("");

            base.Dispose();
        }
    }
    public class ResetPasswordController : AuthScreenSubPageController<ResetPasswordAuthPage>
    {

        private readonly TextField _username;
        private readonly ApiFormController _apiForm;

        public ResetPasswordController(AuthScreen screen, VisualElement root) : base(screen, root)
        {
            _username = Q<TextField>("username");

            AddApiForm(_apiForm = new(this, _username));
            AddButtonCallback(Q<Button>("toggle"), () => Tune.Navigator.OpenPage<AuthPage, LoginAuthPage>());
        }

        public override UniTask<bool> SubmitForm(ApiFormController apiForm)
        {
            return DoSendResetEmail();
        }

        async UniTask<bool> DoSendResetEmail()
        {
            Log.Information("[AUTH] begin password reset as {userId}", _username.value);
            // The entered text is sent as the user id; once the request completes the button text
            // changes and the method returns false.
            await Context.BeginRequest<AuthMutation>()
                .UserChangePassword(new ChangePasswordArgs() { UserId = _username.value }).Execute();
            _apiForm.SubmitButton.text = "Email Sent!";
            return false;
        }
    }
}
