/*
 * Drives the signup sub page in one of two fixed modes. In regular mode the terms version is
 * loaded from the API, and the email and username are checked before signing up. In
 * download-completion mode the email and terms version come from a verified download result, and
 * the email field stays locked. The marketing checkbox follows the regional default until the user
 * changes it; the default that was applied is sent with the choice. Submit checks the terms, the
 * password rules and the password match, then calls the matching signup action and clears both
 * password fields once it returns.
 */
using System;
using System.Linq;
using Cysharp.Threading.Tasks;
using Lib.UI;
using UnityEngine.UIElements;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using Pages;
using Veldetro.Core;
using Veldetro.Core.Auth;
using Veldetro.Core.Notifications;
using Veldetro.Core.Sitemap.Auths;

namespace Pages.Auth
{
    public class SignupController : AuthScreenSubPageController<SignupAuthPage>
    {
        /// <summary>
        /// Set once in the constructor. It picks the sub page type, the visibility rule, what
        /// RenderData fills in and the submit path.
        /// </summary>
        private readonly bool _downloadCompletion;
        private readonly TextField _email;
        private readonly TextField _username;
        private readonly TextField _password;
        private readonly TextField _password2;
        private readonly Toggle _marketingOptIn;
        /// <summary>
        /// Set on the first user change and never reset. After that the regional default no longer
        /// overwrites the box.
        /// </summary>
        private bool _marketingTouched;
        /// <summary>
        /// The default that was last applied. It is sent together with the opt-in value in both
        /// signup calls.
        /// </summary>
        private MarketingConsentRule _marketingDefault;

        /// <summary>
        /// This stays null until it is loaded (regular mode) or read from a verified download
        /// result. Submit refuses while it is null or empty.
        /// </summary>
        private string _termsVersion;
        private IIdentityStore _sessionStore;

        public override Type SubPageType => _downloadCompletion ? typeof(DownloadSignupAuthPage) : typeof(SignupAuthPage);
        private IIdentityStore IdentityStore => _sessionStore ??= Context.GetRequiredService<IIdentityStore>();

        public SignupController(AuthScreen auth, VisualElement root, bool downloadCompletion = false) : base(auth, root)
        {
            _downloadCompletion = downloadCompletion;
            _email = Q<TextField>("email");
            _username = Q<TextField>("username");
            _password = Q<TextField>("password");
            _password2 = Q<TextField>("password2");
            // The ApiFormController is added in both modes, so the submit button runs SubmitForm.
            AddApiForm(new ApiFormController(this, _email, _username, _password, _password2));

            Toggle terms = Q<Toggle>("termsAccepted");
            terms.SetDisplayVisible(true);
            _marketingOptIn = Q<Toggle>("marketingOptIn");
            _marketingOptIn.label = "Email me practice tips and Chordzy news. Unsubscribe anytime.";
            SignupConsentBox consentBox = SignupConsentLayout.Required();
            foreach (Toggle c in new[] { terms, _marketingOptIn }) {
                c.AddToClassList("signup-consent");
                c.style.flexShrink = consentBox.FlexShrink;
                // A Toggle puts its label before its input, so RowReverse places the check box on
                // the left.
                c.style.flexDirection = consentBox.CheckOnLeft ? FlexDirection.RowReverse : FlexDirection.Row;
                c.style.alignItems = Align.FlexStart;
                c.style.width = Length.Percent(100);
                c.style.maxWidth = Length.Percent(100);
                c.style.minWidth = 0;
                Label l = c.labelElement;
                l.style.whiteSpace = consentBox.Wrap ? WhiteSpace.Normal : WhiteSpace.NoWrap;
                l.style.minWidth = 0;
                l.style.flexGrow = 1;
                l.style.flexShrink = 1;
                l.style.minHeight = consentBox.HitPx;
                l.style.overflow = Overflow.Visible;
                // Clearing the inline height lets the label grow to fit its wrapped text.
                if (consentBox.HeightFollowsContent) l.style.height = StyleKeyword.Null;
                // The check box is fixed at HitPx square and neither grows nor shrinks, so long
                // label text cannot squeeze it.
                VisualElement check = c.Q(null, Toggle.inputUssClassName);
                check.style.flexGrow = 0;
                check.style.flexShrink = 0;
                check.style.width = consentBox.HitPx;
                check.style.height = consentBox.HitPx;
                check.style.minWidth = consentBox.HitPx;
                check.style.minHeight = consentBox.HitPx;
            }
            // The button may have no parent, so the null check is needed.
            VisualElement actions = Q<Button>("submit").parent;
            if (actions != null) {
                actions.AddToClassList("signup-actions");
                actions.style.flexGrow = 0;
                actions.style.flexShrink = 0;
                actions.style.maxHeight = StyleKeyword.None;
                actions.style.width = Length.Percent(100);
            }
            // Only notifying changes reach this callback. SetValueWithoutNotify in
            // ApplyMarketingDefault therefore never marks the box as touched.
            _marketingOptIn.RegisterValueChangedCallback(_ => _marketingTouched = true);
            // The event is removed again in Dispose, so a disposed controller stops reacting.
            Tune.MarketingDefaultChanged += ApplyMarketingDefault;
            // This runs before any submit, so _marketingDefault is always set when it is sent.
            ApplyMarketingDefault();

            Q<Label>("passwordRules").text = PasswordRules.Summary;
            Q<Label>("completionStatus").SetDisplayVisible(_downloadCompletion);
            if (_downloadCompletion) {
                Q<Label>("signupHeading").text = "Your PDF signup";
                _email.SetEnabled(false);
                // Submit stays disabled until RenderData sees a verified download result.
                Q<Button>("submit").SetEnabled(false);
                Q<Button>("submit").text = "Complete account";
            } else {
                // Only regular mode fetches the terms version; completion mode reads it from the
                // download result.
                LoadTermsVersion().Forget();
            }

            AddButtonCallback(Q<Button>("btnTermsOfService"), () => {
                Navigator.OpenAboutPage("terms-of-service");
            });
            AddButtonCallback(Q<Button>("btnPrivacyPolicy"), () => {
                Navigator.OpenAboutPage("privacy-policy");
            });
            AddButtonCallback(Q<Button>("toggle"), () => {
                Tune.Navigator.OpenPage<AuthPage, LoginAuthPage>();
            });
        }

        protected override void OnBecameVisible()
        {
            base.OnBecameVisible();
            // The default is applied again because it may have changed while the page was hidden,
            // and the resulting box state is logged.
            ApplyMarketingDefault();
            Log.Information("[SIGNUP] {name:l} {state:l}: {label:l}", "marketingOptIn", _marketingOptIn.value ? "ticked" : "unticked", _marketingOptIn.label);
        }

        private void ApplyMarketingDefault()
        {
            if (!_marketingTouched) {
                _marketingDefault = Tune.MarketingDefault;
                _marketingOptIn.SetValueWithoutNotify(MarketingConsent.DefaultChecked(_marketingDefault));
            }
            // This logs PASS only when the untouched box matches the current default, the label is
            // unchanged and MarketingCountryFree is true.
            if (IsVisible && !_marketingTouched) {
                bool pass = _marketingOptIn.value == MarketingConsent.DefaultChecked(Tune.MarketingDefault) && _marketingOptIn.label == "Email me practice tips and Chordzy news. Unsubscribe anytime." && Tune.MarketingCountryFree;
                Log.Information("[SIGNUP] regional default {result:l}", pass ? "PASS" : "pending or FAIL");
            }
        }

        public override void Dispose()
        {
            Tune.MarketingDefaultChanged -= ApplyMarketingDefault;
            base.Dispose();
        }

        public override void UpdateVisibility()
        {
            if (_downloadCompletion) {
                // The completion controller is visible only on the download signup page; the
                // regular one uses the base rule.
                IsVisible = _authScreen.IsOnPage<DownloadSignupAuthPage>();
                return;
            }
            base.UpdateVisibility();
        }

        public override void RenderData()
        {
            base.RenderData();
            if (!_downloadCompletion) return;
            // Any state other than Verified blanks the email and clears the terms version, which
            // also makes the submit guard fail.
            bool verified = Tune.DownloadResult?.State == DownloadSignupResultState.Verified;
            _email.value = verified ? Tune.DownloadEmail : "";
            _termsVersion = verified ? Tune.DownloadResult?.TermsVersion : null;
            // The button needs a verified result, a non-empty terms version and no download
            // request in progress.
            Q<Button>("submit").SetEnabled(verified && !string.IsNullOrEmpty(_termsVersion) && !Tune.DownloadBusy);
            Q<Label>("completionStatus").text = verified ? "Your verified email stays fixed. Accept the terms to complete your account." : "Open the link from your email in your browser to verify it, or log in to an existing account.";
        }

        public override async UniTask<bool> SubmitForm(ApiFormController apiForm)
        {
            Q<Label>("lblError").text = "";
            // Every path returns true; problems are shown in lblError instead of being reported
            // through the return value.
            if (!Q<Toggle>("termsAccepted").value || string.IsNullOrEmpty(_termsVersion)) {
                OnApiError("Read and accept the current terms to continue.");
                return true;
            }
            if (PasswordRules.Problem(_password.text) is { } passwordProblem) return ShowProblem(passwordProblem);
            if (_password.text != _password2.text) return ShowProblem("The passwords do not match.");

            // Completion mode skips the email and username checks because the email is fixed by
            // the verified result.
            if (_downloadCompletion) {
                await Tune.CompleteDownloadSignup(_username.text, _password.text, _password2.text, true, _marketingOptIn.value, _marketingDefault);
                _password.value = ""; _password2.value = "";
                return true;
            }
            if (!IsValidEmail(_email.text)) return ShowProblem("Invalid email address.");
            // "abc" is rejected and "abcd" is accepted.
            if (_username.text.Length < 4) return ShowProblem("Username is too short.");
            await DoSignup();
            return true;
        }

        private bool ShowProblem(string problem)
        {
            Q<Label>("lblError").text = problem;
            return true;
        }

        private async UniTask DoSignup()
        {
            await Tune.Signup(new SignUpArgs {
                Email = _email.text,
                Username = _username.text,
                Password = _password.text
            }, _termsVersion, true, _marketingOptIn.value, _marketingDefault);

            // If Signup throws, these lines are not reached and the passwords stay in the fields.
            _password.value = "";
            _password2.value = "";
        }

        private async UniTask LoadTermsVersion()
        {
            try {
                // The request waits until the app has started.
                await Tune.AwaitStart();
                _termsVersion = await Context.BeginRequest<AuthMutation>().SignupTermsVersion().Execute();
            } catch (Exception) {
                // On failure _termsVersion stays null, so every submit shows the terms error until
                // a reload succeeds.
                OnApiError("The current terms could not be loaded. Please try again.");
            }
        }

        public static bool IsValidEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email)) return false;
            try {
                email = System.Text.RegularExpressions.Regex.Replace(email, @"(@)(.+)$", DomainMapper,
                    System.Text.RegularExpressions.RegexOptions.None,
                    TimeSpan.FromMilliseconds(200));
            } catch (System.Text.RegularExpressions.RegexMatchTimeoutException) {
                return false;
            } catch (ArgumentException) {
                // IdnMapping.GetAscii throws ArgumentException for a domain it cannot map, and
                // that counts as invalid.
                return false;
            }

            try {
                return System.Text.RegularExpressions.Regex.IsMatch(email,
                    @"^[^@\s]+@[^@\s]+\.[^@\s]+$",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase,
                    TimeSpan.FromMilliseconds(250));
            } catch (System.Text.RegularExpressions.RegexMatchTimeoutException) {
                return false;
            }
        }

        private static string DomainMapper(System.Text.RegularExpressions.Match match)
        {
            var idn = new System.Globalization.IdnMapping();
            // Group 1 is the "@" and group 2 is everything after it.
            var domainName = idn.GetAscii(match.Groups[2].Value);
            return match.Groups[1].Value + domainName;
        }
    }
}
