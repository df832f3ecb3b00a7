// Stand-in for the program's server: browser push subscriptions, kept in memory.
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using Veldetro.Core.Notifications;

namespace Veldetro.Server
{
    /// <summary>
    /// One push registration per signed-in user; nothing is ever pushed from here.
    /// </summary>
    public class PushSubscriptions : IBrowserPushSubscriptions
    {
        private readonly Dictionary<string, BrowserPushRegistration> _byUser = new Dictionary<string, BrowserPushRegistration>();

        public Task<BrowserPushStatus> Status(IZContext context)
        {
            string userId = ZContexts.CheckCurrentUserId(context);
            lock (_byUser)
            {
                return Task.FromResult(new BrowserPushStatus { Context = context, Subscribed = _byUser.ContainsKey(userId) });
            }
        }

        public Task<BrowserPushStatus> Subscribe(IZContext context, BrowserPushRegistration registration)
        {
            string userId = ZContexts.CheckCurrentUserId(context);
            if (string.IsNullOrEmpty(registration?.Endpoint) || string.IsNullOrEmpty(registration.P256dh) || string.IsNullOrEmpty(registration.Auth))
            {
                throw new ParameterZException(context, "A push registration needs its endpoint and keys");
            }
            lock (_byUser)
            {
                _byUser[userId] = registration;
            }
            return Status(context);
        }

        public Task<BrowserPushStatus> Unsubscribe(IZContext context)
        {
            string userId = ZContexts.CheckCurrentUserId(context);
            lock (_byUser)
            {
                _byUser.Remove(userId);
            }
            return Status(context);
        }
    }
}
