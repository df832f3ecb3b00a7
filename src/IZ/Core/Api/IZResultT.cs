using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Utils;

namespace IZ.Core.Api
{
    /// <summary>A call of an API method returning T, run with a result set naming the fields wanted.</summary>
    public interface IZResult<T> : IZResult
    {
        ZTask<T> Execute(string resultSet = null);

        /// <summary>The kept answer while fresh, else Execute, keeping the answer.</summary>
        ZTask<T> Cache(string resultSet = null);

        ZTask<IGraphQlWebSocket<T>> Subscribe(IGraphQLWebSocketDelegate<T> receiver);
    }
}
