using System;
using System.Text.RegularExpressions;
using IZ.Core.Data;

namespace Veldetro.Core.Auth;

/// <summary>
/// A visitor's request to have a page's download sent to their email, which starts an account.
/// </summary>
public class DownloadSignupRequest : TransientObject
{
    public string RequestId { get; set; }
    public string Email { get; set; }
    public string PageId { get; set; }
    public string ActionId { get; set; }

    /// <summary>Throws when the request cannot be sent: no valid email, or no page and action.</summary>
    public void Validate()
    {
        if (string.IsNullOrWhiteSpace(Email) || !Regex.IsMatch(Email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
            throw new ArgumentException("Enter a valid email address.");
        if (string.IsNullOrEmpty(PageId) || string.IsNullOrEmpty(ActionId))
            throw new ArgumentException("This download is not available.");
    }
}
