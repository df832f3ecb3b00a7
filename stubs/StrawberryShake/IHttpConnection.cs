// Stand-in for StrawberryShake.IHttpConnection: the transport a GraphQL client sends operations through.
using System.Collections.Generic;
using System.Text.Json;

namespace StrawberryShake
{
    public interface IHttpConnection
    {
        IAsyncEnumerable<Response<JsonDocument>> ExecuteAsync(OperationRequest request);
    }
}
