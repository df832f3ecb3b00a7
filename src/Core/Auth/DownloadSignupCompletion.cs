using IZ.Core.Data;
using Veldetro.Core.Notifications;

namespace Veldetro.Core.Auth;

/// <summary>
/// The account details that finish a download signup, sent with the token from its email.
/// </summary>
public class DownloadSignupCompletion : TransientObject
{
    public string Username { get; set; }
    public string Password { get; set; }
    public string PasswordAgain { get; set; }
    public string TermsVersion { get; set; }
    public bool TermsAccepted { get; set; }
    public bool? MarketingOptIn { get; set; }
    public MarketingConsentRule? MarketingDefault { get; set; }
    public string Token { get; set; }
}
