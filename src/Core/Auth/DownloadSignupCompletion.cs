using System;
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

    /// <summary>Throws when the account details cannot make an account.</summary>
    public void Validate()
    {
        string username = Username?.Trim() ?? "";
        if (username.Length < 4)
            throw new ArgumentException("Username is too short.");
        if (username.Length > 32)
            throw new ArgumentException("Username is too long.");
        if (string.IsNullOrEmpty(Password))
            throw new ArgumentException("Enter a password.");
        if (Password != PasswordAgain)
            throw new ArgumentException("The passwords do not match.");
        if (!TermsAccepted)
            throw new ArgumentException("Accept the terms to create an account.");
    }
}
