/*
 * Returns the caller's browser push status, using the same VirtualUser policy and service lookup
 * as the mutations that change it.
 */
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Notifications
{
    /// <summary>The caller's browser notifications.</summary>
    public class BrowserPushQuery : ZQueryBase
    {
        public BrowserPushQuery(IZContext context) : base(context)
        {
        }

        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<BrowserPushStatus> BrowserPushStatus()
        {
            return Result(nameof(BrowserPushStatus), p => ZContexts.GetRequiredService<IBrowserPushSubscriptions>(Context).Status(Context));
        }
    }
}
