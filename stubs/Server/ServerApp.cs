// Stand-in for the program's server: the app object its contexts name.
using System;
using IZ.Core;
using IZ.Core.Utils;

namespace Veldetro.Server
{
    /// <summary>The server app at an origin: its API and GraphQL endpoints are on it.</summary>
    public class ServerApp : ZApp
    {
        public ServerApp(string origin, Func<IServiceProvider> services)
            : base("Veldetro", "127.0.0.1", services, ZEnvironment.Development, null)
        {
            Url = origin;
            ApiUrl = origin;
            Gql = origin + "/graphql";
        }
    }
}
