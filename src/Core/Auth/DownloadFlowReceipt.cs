using IZ.Core.Data;

namespace Veldetro.Core.Auth;

/// <summary>A download flow the caller completed on a page, and which attempt it was.</summary>
public class DownloadFlowReceipt : TransientObject
{
    public string FlowId { get; set; }
    public int Attempt { get; set; }
}
