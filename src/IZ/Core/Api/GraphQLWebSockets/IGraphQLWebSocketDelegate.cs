namespace IZ.Core.Api.GraphQLWebSockets
{
    /// <summary>Receives the messages and state changes of a subscription.</summary>
    public interface IGraphQLWebSocketDelegate<T>
    {
        void OnGraphQLWebSocketData(T data);

        void OnGraphQLWebSocketState(GqlWebSocketState state);
    }
}
