using System;
using System.Collections.Generic;
using IZ.Client.Queries;
using IZ.Core.Auth;
using IZ.Core.Contexts;

namespace IZ.Client
{
    /// <summary>What a client's requests carry: its headers, and the sockets its subscriptions open.</summary>
    public static class ZQueries
    {
        /// <summary>Makes a text socket for a URL and sub-protocol, sending the given headers on connect.</summary>
        public delegate IZWebSocket SocketBuilder(IZContext context, string url, string subProtocol, IReadOnlyDictionary<string, string> headers);

        private static SocketBuilder _socketBuilder;

        public static void SetSocketBuilder(SocketBuilder builder) => _socketBuilder = builder;

        /// <summary>
        /// The bearer token of the stored session, when there is one, and the install's client id.
        /// A new dictionary each call, so a caller may change it.
        /// </summary>
        public static Dictionary<string, string> GetHeaders(IZContext context)
        {
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string token = ZContexts.GetService<IIdentityStore>(context)?.StoredSession?.AccessToken;
            if (!string.IsNullOrEmpty(token))
            {
                headers[ZHeaders.Authorization] = "Bearer " + token;
            }
            string clientId = context?.App?.ClientId;
            if (!string.IsNullOrEmpty(clientId))
            {
                headers[ZHeaders.ClientId] = clientId;
            }
            return headers;
        }

        /// <summary>The GraphQL endpoint with a WebSocket scheme.</summary>
        public static string GetSocketUrl(IZContext context)
        {
            string gql = context.App.Gql;
            return gql.StartsWith("https:", StringComparison.OrdinalIgnoreCase) ? "wss:" + gql.Substring(6)
                : gql.StartsWith("http:", StringComparison.OrdinalIgnoreCase) ? "ws:" + gql.Substring(5) : gql;
        }

        public static IZWebSocket CreateSocket(IZContext context, string url, string subProtocol) =>
            (_socketBuilder ?? throw new InvalidOperationException("No socket builder is set"))(context, url, subProtocol, GetHeaders(context));
    }
}
