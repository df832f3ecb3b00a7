/*
 * Lets a caller with the VirtualUser policy subscribe and unsubscribe this browser for push
 * notifications. Each call resolves IBrowserPushSubscriptions from the context, runs it inside
 * Result under the operation's name, and returns the resulting status.
 */
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Notifications
{
    /// <summary>Turns the caller's browser notifications on and off.</summary>
    public class BrowserPushMutation : ZMutationBase
    {
        public BrowserPushMutation(IZContext context) : base(context)
        {
        }

        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<BrowserPushStatus> SubscribePush(BrowserPushRegistration registration)
        {
            // The registration is also passed to Result next to the operation's name. The lambda's
            // own parameter goes unused.
            return Result(nameof(SubscribePush), p => ZContexts.GetRequiredService<IBrowserPushSubscriptions>(Context)
                .Subscribe(Context, registration), registration);
        }

        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<BrowserPushStatus> UnsubscribePush()
        {
            // Takes no arguments, so the service works out from Context which subscription to
            // drop.
            return Result(nameof(UnsubscribePush), p => ZContexts.GetRequiredService<IBrowserPushSubscriptions>(Context).Unsubscribe(Context));
        }
    }
}
