using IZ.Core.Data;

namespace Veldetro.Core.Auth;

/// <summary>The token a download signup email carries, which lets its holder finish the signup.</summary>
public class DownloadSignupCapability : TransientObject
{
    public string Token { get; set; }
}
