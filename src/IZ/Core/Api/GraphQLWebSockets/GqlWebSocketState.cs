/*
 * The states a running subscription reports to its delegate.
 */
namespace IZ.Core.Api.GraphQLWebSockets
{
    public enum GqlWebSocketState
    {
        Connecting,
        Open,
        Closed,
        Error,
        MaxAttempts,
        StartFailed,
    }
}
