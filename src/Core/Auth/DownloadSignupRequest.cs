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
}
