using IZ.Core.Data;
using Veldetro.Core.Notifications;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Auth;

/// <summary>
/// Where a download signup stands: who it was sent to and by whom, how the send went, and when
/// the visitor may ask again.
/// </summary>
public class DownloadSignupResult : TransientObject
{
    public string RequestId { get; set; }
    public string SenderLabel { get; set; }
    public DownloadSignupResultState State { get; set; }
    public string PageId { get; set; }
    public double? SendElapsedMilliseconds { get; set; }
    public string TermsVersion { get; set; }
    public int Attempt { get; set; }
    public int CooldownSeconds { get; set; }
    public PdfOffer Offer { get; set; }
    public string SenderAddress { get; set; }
    public string Email { get; set; }
    public NotificationSendOutcome SendOutcome { get; set; }
    public string ActionId { get; set; }

    public PdfOffer GetOffer() => Offer;
}
