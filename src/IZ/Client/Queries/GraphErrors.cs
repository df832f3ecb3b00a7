using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using IZ.Core.Api;

namespace IZ.Client.Queries
{
    /// <summary>Readings of the errors a GraphQL answer carried.</summary>
    public static class GraphErrors
    {
        /// <summary>Exception type names a server throws when it refuses the presented credentials.</summary>
        public static readonly HashSet<string> IdentityRejections = new HashSet<string>(StringComparer.Ordinal)
        {
            "AuthenticationException",
            "UnauthorizedAccessException",
            "SecurityTokenException",
        };

        /// <summary>
        /// The errors an exception carries: a GraphException's own, or those in the body of a
        /// failed answer.
        /// </summary>
        public static List<GraphError> Of(Exception e)
        {
            if (e is GraphException graph)
            {
                return graph.Errors;
            }
            if (e is RemoteZException { ResponseBody: { Length: > 0 } body })
            {
                try
                {
                    using JsonDocument answer = JsonDocument.Parse(body);
                    if (answer.RootElement.ValueKind == JsonValueKind.Object)
                    {
                        return ExecutionResult.ReadErrors(answer.RootElement);
                    }
                }
                catch (JsonException)
                {
                }
            }
            return new List<GraphError>();
        }

        /// <summary>True when the server refused who the request claimed to be.</summary>
        public static bool IsIdentityRejection(Exception e) =>
            Of(e).Any(x => x.Extensions?.Exception != null && IdentityRejections.Contains(x.Extensions.Exception));
    }
}
