using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Utils;
using Veldetro.Core.Auth;
using static IZ.Core.Contexts.ZContexts;

namespace Veldetro.Client
{
    /// <summary>
    /// Subscription operations. The request travels in the authenticated context.
    /// </summary>
    public sealed class SubscriptionClient
    {
        /// <summary>
        /// Every request from this class goes through this context, which the authenticated
        /// mutation needs.
        /// </summary>
        private readonly TuneClientContext _client;

        public SubscriptionClient(TuneClientContext client) => _client = client;

        /// <summary>
        /// Starts a checkout for subscription <paramref name="plan"/>.
        /// </summary>
        public async ZTask<string> Checkout(string plan) =>
            await _client.BeginRequest<AuthMutation>()
                .SubscriptionCheckout(plan)
                .Execute();
    }
}
